// Stand-in for the platform SDK's (Apollo) notice service: GetNoticeData answers with the notices a
// test or host put in INotice.Notices for that scene (none by default).
using System.Collections.Generic;

namespace Apollo
{
    public class ApolloNoticeData
    {
        public string SceneId;
        public string MsgContent;
    }

    public class ApolloNoticeInfo
    {
        public List<ApolloNoticeData> DataList = new List<ApolloNoticeData>();
    }

    public class INotice
    {
        public static readonly List<ApolloNoticeData> Notices = new List<ApolloNoticeData>();

        public void GetNoticeData(APOLLO_NOTICETYPE type, string sceneId, ref ApolloNoticeInfo info)
        {
            info = new ApolloNoticeInfo();
            foreach (ApolloNoticeData notice in Notices)
            {
                if (notice.SceneId == sceneId)
                {
                    info.DataList.Add(notice);
                }
            }
        }
    }
}
