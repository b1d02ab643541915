// Stand-in for the update SDK's (IIPSMobile) version callback types: the answers the version manager
// hands to ChannelUtils while it is polled.
using System;

namespace IIPSMobile
{
    public class IIPSMobileVersionCallBack
    {
        public enum VERSIONSTAGE
        {
            CHECK,
            PATCH,
        }

        public struct VERSIONINFO
        {
            /// <summary>
            /// Bytes to download for the new version; 0 when no update is needed.
            /// </summary>
            public ulong needDownloadSize;
            /// <summary>
            /// 1 for a forced update, 0 for an optional one.
            /// </summary>
            public byte isForcedUpdating;
        }
    }

    public interface IIPSMobileVersionCallBackInterface
    {
        byte OnGetNewVersionInfo(IIPSMobileVersionCallBack.VERSIONINFO newVersionInfo);
        void OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, ulong totalSize, ulong nowSize);
        void OnError(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, uint errorCode);
        void OnSuccess();
        byte OnNoticeInstallApk(string path);
        byte OnActionMsg(string msg);
    }
}
