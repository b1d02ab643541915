// Stand-in for the platform SDK's (Apollo) notice service, a server not had here: GetNoticeData
// answers the notices published for the scene, read from StreamingAssets/notice/<sceneId>.txt (one
// notice a line), and none when there is no such file.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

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
            string path = Application.streamingAssetsPath + "/notice/" + sceneId + ".txt";
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    info.DataList.Add(new ApolloNoticeData { MsgContent = line });
                }
            }
        }
    }
}
