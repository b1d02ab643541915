// Stand-in for the platform SDK's (Apollo) social service: QueryMyInfo answers through
// onRelationEvent with one person when an account of that platform is signed in, and every share
// answers through onShareEvent with a result for its platform, a success when the share carries
// what it needs (link, image bytes, file).
using System.Collections.Generic;
using System.IO;

namespace Apollo
{
    public delegate void OnRelationNotifyHandle(ApolloRelation relation);

    public delegate void OnApolloShareEvenHandle(ApolloShareResult result);

    public class ApolloPerson
    {
    }

    public class ApolloRelation
    {
        public List<ApolloPerson> Persons = new List<ApolloPerson>();
    }

    public class ApolloShareResult
    {
        public ApolloPlatform platform;
        public ApolloResult result;
    }

    public class IApolloSnsService
    {
        public event OnRelationNotifyHandle onRelationEvent;
        public event OnApolloShareEvenHandle onShareEvent;

        public void QueryMyInfo(ApolloPlatform platform)
        {
            ApolloRelation relation = new ApolloRelation();
            ApolloAccountInfo account = IApolloAccountService.Account;
            string name = IApolloAccountService.PlatformName(platform);
            if (account != null && name != null && name == IApolloAccountService.PlatformName(account.Platform))
            {
                relation.Persons.Add(new ApolloPerson());
            }
            if (onRelationEvent != null)
            {
                onRelationEvent(relation);
            }
        }

        public void SendToQQ(ApolloShareScene scene, string title, string desc, string url, string thumbUrl)
        {
            Answer(ApolloPlatform.QQ, !string.IsNullOrEmpty(url));
        }

        public void SendToQQWithPhoto(ApolloShareScene scene, string imagePath)
        {
            Answer(ApolloPlatform.QQ, !string.IsNullOrEmpty(imagePath) && File.Exists(imagePath));
        }

        public void SendToWeixin(string title, string desc, string mediaTag, byte[] thumbData, int thumbLength, string messageExt)
        {
            Answer(ApolloPlatform.Wechat, HasBytes(thumbData, thumbLength));
        }

        public void SendToWeixinWithUrl(ApolloShareScene scene, string title, string desc, string url, string mediaTag, byte[] thumbData, int thumbLength, string messageExt)
        {
            Answer(ApolloPlatform.Wechat, !string.IsNullOrEmpty(url) && HasBytes(thumbData, thumbLength));
        }

        public void SendToWeixinWithPhoto(ApolloShareScene scene, string mediaTag, byte[] imageData, int imageLength)
        {
            Answer(ApolloPlatform.Wechat, HasBytes(imageData, imageLength));
        }

        static bool HasBytes(byte[] data, int length)
        {
            return data != null && length > 0 && length <= data.Length;
        }

        void Answer(ApolloPlatform platform, bool ok)
        {
            ApolloShareResult result = new ApolloShareResult();
            result.platform = platform;
            result.result = ok ? ApolloResult.E_ApolloResult_Succ : ApolloResult.E_ApolloResult_Error;
            if (onShareEvent != null)
            {
                onShareEvent(result);
            }
        }
    }
}
