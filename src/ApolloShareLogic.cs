/*
 * Builds and sends share messages through an IApolloSnsService passed in at construction. Share
 * checks the share type and hands invite shares to ShareInvite. ShareInvite loads a per-app JSON
 * share config and uses the platform string to pick a QQ or WeChat send call. ShareImage instead
 * captures a camera image with CameraUtil and sends it as a photo to QQ or WeChat.
 */
using System.IO;
// <summary>
// client-wx-qq-share 的实现
// </summary>
using UnityEngine;
using Apollo;

internal class ApolloShareLogic
{
    /// <summary>
    /// Set once by the constructor; every send call in this class goes through this service.
    /// </summary>
    private IApolloSnsService m_SnsService;
    // <summary>
    // 分享服务
    // </summary>
    public ApolloShareLogic(IApolloSnsService snsService)
    {
        m_SnsService = snsService;
    }

    // <summary>
    // 分享
    // </summary>
    // <param name="type">分享类型, 目前只有"INVITE"</param>
    // <param name="platform">平台, wechat/wechat_time_line, qq/qq_zone</param>
    // <param name="title">分享消息标题</param>
    // <param name="desc">分享消息介绍</param>
    // <param name="url">点击分享消息后打开的网页</param>
    public void Share(string appName, string type, string platform, string title, string desc, string url, string messageExt)
    {
        // Only "INVITE" leads to a send; any other type string falls to the default case and
        // nothing happens, with no error.
        switch (type)
        {
            // 邀请活动
            case "INVITE":
                {
                    ShareInvite(appName, platform, title, desc, url, messageExt);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// When isSession is true the one-to-one scene is used (QQ friends or WeChat session),
    /// otherwise the feed scene (QQ zone or WeChat timeline); platforms other than QQ and Wechat
    /// are ignored.
    /// </summary>
    public void ShareImage(ApolloPlatform platform, bool isSession, Rect rect = new Rect())
    {
        Debug.Log("ShareImage");
        if (platform == ApolloPlatform.QQ)
        {
            Debug.Log("ShareImage android_QQ");
            // Every file already in the shareImage folder is deleted before the capture, so the
            // folder holds only the image about to be sent.
            string dirPath = PathUtil.GetWritePath("shareImage", true, false);
            string[] files = Directory.GetFiles(dirPath);
            foreach (var f in files)
            {
                File.Delete(f);
            }

            // The file name is the current time in yyMMddHHmmss form, then gets the folder prefix
            // and a .png suffix.
            string imageName = TimeUtil.Get().NowToString("yyMMddHHmmss");
            imageName = string.Format("{0}/{1}.png", dirPath, imageName);
            byte[] imageData;
            CameraUtil.CaptureCamera(true, out imageData, imageName, rect);
            Debug.Log(string.Format("texName filename = {0}", imageName));
            // QQ is given a file path, so CaptureCamera must have written the image to disk before
            // this call; WeChat below is given the bytes instead.
            m_SnsService.SendToQQWithPhoto((isSession ? ApolloShareScene.SCENE_QQ_FRIENDS : ApolloShareScene.SCENE_QQ_ZONE), imageName);
        }
        else if (platform == ApolloPlatform.Wechat)
        {
            Debug.Log("ShareImage android_Wechat");
            byte[] imgData;
            CameraUtil.CaptureCamera(false, out imgData, null, rect);
            if (imgData == null)
            {
                Debug.Log("ShareImage android_Wechat imgData null");
                return;
            }
            m_SnsService.SendToWeixinWithPhoto((isSession ? ApolloShareScene.SCENE_WEIXIN_SESSION : ApolloShareScene.SCENE_WEIXIN_TIME_LINE), string.Empty, imgData, imgData.Length);
        }
    }

    private void ShareInvite(string appName, string platform, string title, string desc, string url, string messageExt)
    {
        // The path is built from appName, so each app reads its own invite_config, which holds a
        // remote thumbnail URL for QQ and a local thumbnail asset path for WeChat.
        string configPath = string.Format("{0}/ExtraAssets/invite_config", appName);
        TextAsset config = AssetService.Get().LoadResource<TextAsset>(configPath);
        ShareConfig shareData = JsonUtility.FromJson<ShareConfig>(config.text);

        // A null url makes the whole invite a no-op; platform strings matching none of the four
        // branches are also ignored.
        if (url != null)
        {
            // 向手机QQ平台分享链接内容
            if (platform.Equals("qq"))
            {
                Debug.Log("Share android_QQ");

                m_SnsService.SendToQQ(ApolloShareScene.SCENE_QQ_FRIENDS, title, desc, url, shareData.remoteThumbUrl);
            }
            // 向微信平台分享链接内容
            else if (platform.Equals("wechat"))
            {
                Debug.Log("Share android_Wechat:messageExt=" + messageExt);

                // WeChat takes raw image bytes, so the thumbnail is loaded as a texture and
                // encoded to PNG; if the texture cannot be loaded the share is skipped.
                Texture2D texture = AssetService.Get().LoadResource<Texture2D>(shareData.localThumbPath);
                if (texture != null)
                {
                    string mediaName = "MSG_INVITE";
                    byte[] imgData = texture.EncodeToPNG();
                    m_SnsService.SendToWeixin(title, desc, mediaName, imgData, imgData.Length, messageExt);
                }
            }
            // 向手机QQ空间平台分享链接内容
            else if (platform.Equals("qq_zone"))
            {
                Debug.Log("Share android_QQ_zone");

                m_SnsService.SendToQQ(ApolloShareScene.SCENE_QQ_ZONE,
                    title, desc, url, shareData.remoteThumbUrl);
            }
            // 向微信朋友圈平台分享链接内容
            else if (platform.Equals("wechat_time_line"))
            {
                Debug.Log("Share android_Wechat_time_line");

                Texture2D texture = AssetService.Get().LoadResource<Texture2D>(shareData.localThumbPath);
                if (texture != null)
                {
                    string mediaName = "MSG_SHARE_MOMENT_INVITE";
                    byte[] imgData = texture.EncodeToPNG();
                    m_SnsService.SendToWeixinWithUrl(ApolloShareScene.SCENE_WEIXIN_TIME_LINE,
                        title, desc, url, mediaName, imgData, imgData.Length, messageExt);
                }
            }
        }
    }
}
