/* Stand-in for the native library "apollo" that DataPredownloaderCallBack.cs imports: it keeps the
 * pre-downloader's five callbacks and the managed handle, and apollo_stub_notify delivers a notice
 * through them as the real pre-downloader would. */
#include <stdint.h>
#include <stdlib.h>

/* Laid out like NEWPREDOWNLOADINFO in IIPSMobileDataPreDownload.cs. */
typedef struct
{
    uint32_t needDownloadSize;
} apollo_predownload_info;

/* Laid out like PREAPPVERSION in IIPSMobileDataPreDownload.cs. */
typedef struct
{
    uint16_t major;
    uint16_t minor;
    uint16_t build;
    uint16_t revision;
} apollo_preapp_version;

typedef void (*new_info_func)(void *handle, void *newVersionInfo);
typedef void (*progress_func)(void *handle, uint32_t currentSize, uint32_t totalSize);
typedef void (*error_func)(void *handle, uint32_t errorCode);
typedef void (*success_func)(void *handle, void *newVersion);
typedef void (*stop_success_func)(void *handle);

typedef struct
{
    new_info_func onNewInfo;
    progress_func onProgress;
    error_func onError;
    success_func onSuccess;
    stop_success_func onStopSuccess;
    void *handle;
} apollo_predownloader_callback;

/* Kinds of notice for apollo_stub_notify. */
enum
{
    APOLLO_NOTICE_NEW_INFO = 0,     /* a = needDownloadSize */
    APOLLO_NOTICE_PROGRESS = 1,     /* a = currentSize, b = totalSize */
    APOLLO_NOTICE_ERROR = 2,        /* a = errorCode */
    APOLLO_NOTICE_SUCCESS = 3,      /* a.b.c.d = version */
    APOLLO_NOTICE_STOP_SUCCESS = 4
};

void *CreateDataPredownloaderCallBack(new_info_func onNewInfo, progress_func onProgress, error_func onError,
                                      success_func onSuccess, stop_success_func onStopSuccess, void *handle)
{
    apollo_predownloader_callback *cb = malloc(sizeof(apollo_predownloader_callback));
    if (cb == NULL)
    {
        return NULL;
    }
    cb->onNewInfo = onNewInfo;
    cb->onProgress = onProgress;
    cb->onError = onError;
    cb->onSuccess = onSuccess;
    cb->onStopSuccess = onStopSuccess;
    cb->handle = handle;
    return cb;
}

void DestroyDataPredownloaderCallBack(void *callback)
{
    free(callback);
}

void *GetDataPredownloaderCallBackGCHandle(void *callback)
{
    return callback == NULL ? NULL : ((apollo_predownloader_callback *)callback)->handle;
}

/* Delivers one notice through the callbacks kept by CreateDataPredownloaderCallBack.
 * Returns 0 when delivered, -1 for a null callback or an unknown kind. */
int apollo_stub_notify(void *callback, int kind, uint32_t a, uint32_t b, uint32_t c, uint32_t d)
{
    apollo_predownloader_callback *cb = callback;
    if (cb == NULL)
    {
        return -1;
    }
    switch (kind)
    {
    case APOLLO_NOTICE_NEW_INFO:
    {
        apollo_predownload_info info;
        info.needDownloadSize = a;
        cb->onNewInfo(cb->handle, &info);
        return 0;
    }
    case APOLLO_NOTICE_PROGRESS:
        cb->onProgress(cb->handle, a, b);
        return 0;
    case APOLLO_NOTICE_ERROR:
        cb->onError(cb->handle, a);
        return 0;
    case APOLLO_NOTICE_SUCCESS:
    {
        apollo_preapp_version version;
        version.major = (uint16_t)a;
        version.minor = (uint16_t)b;
        version.build = (uint16_t)c;
        version.revision = (uint16_t)d;
        cb->onSuccess(cb->handle, &version);
        return 0;
    }
    case APOLLO_NOTICE_STOP_SUCCESS:
        cb->onStopSuccess(cb->handle);
        return 0;
    }
    return -1;
}
