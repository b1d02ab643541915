// Stand-in for the update SDK's (IIPSMobile) data pre-download callback interface and the two structs
// that the native library "apollo" hands to DataPredownloaderCallBack.
using System;
using System.Runtime.InteropServices;

namespace IIPSMobile
{
    /// <summary>
    /// Laid out like apollo_predownload_info in native/apollo.c.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NEWPREDOWNLOADINFO
    {
        public uint needDownloadSize;
    }

    /// <summary>
    /// Laid out like apollo_preapp_version in native/apollo.c: the version that was pre-downloaded.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PREAPPVERSION
    {
        public ushort major;
        public ushort minor;
        public ushort build;
        public ushort revision;
    }

    public interface IIPSMobileDataPreDownloadCallBackInterface
    {
        void OnGetNewPreDownloadInfo(NEWPREDOWNLOADINFO newVersionInfo);
        void OnPreDownloadProgress(uint currentSize, uint totalSize);
        void OnPreDownloadError(uint errorCode);
        void OnPreDownloadSuccess(PREAPPVERSION newVersion);
        void OnPreDownloadStopSuccess();
    }
}
