// Stand-in for the platform SDK's (Apollo) notice service: no notices are published here, so
// GetNoticeData answers with none for every scene.
using System.Collections.Generic;

namespace Apollo
{
    public class ApolloNoticeData
    {
        public string MsgContent;
    }

    public class ApolloNoticeInfo
    {
        public List<ApolloNoticeData> DataList = new List<ApolloNoticeData>();
    }

    public class INotice
    {
        public void GetNoticeData(APOLLO_NOTICETYPE type, string sceneId, ref ApolloNoticeInfo info)
        {
            info = new ApolloNoticeInfo();
        }
    }
}
