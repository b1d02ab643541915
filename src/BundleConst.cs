using UnityEngine;

/// <summary>
/// Where bundles and their lists live: downloaded ones under the write path, shipped ones under the
/// streaming assets. The init file's text is the app name; each app has a patch list and a folder of
/// bundles named by bundle name.
/// </summary>
public static class BundleConst
{
    const string BundleRoot = "bundle";
    const string InitFileName = "bundle_init.txt";
    const string PatchFileName = "patch_list.json";
    const string BundleExtension = ".bundle";

    static string s_WritePath;
    static string s_StreamingPath;

    public static void StaticInit()
    {
        s_WritePath = PathUtil.GetWritePath(BundleRoot);
        s_StreamingPath = Application.streamingAssetsPath + "/" + BundleRoot;
    }

    public static string GetBundleInitFilePath()
    {
        return s_WritePath + "/" + InitFileName;
    }

    public static string GetBundleStreamingInitFilePath()
    {
        return s_StreamingPath + "/" + InitFileName;
    }

    // Shipped files are read through WWW where the streaming assets are behind a URL.
    public static bool IsWebStreamingPath()
    {
        return s_StreamingPath.Contains("://");
    }

    public static string GetBundleFolder(string appName)
    {
        return s_WritePath + "/" + appName;
    }

    public static string GetBundlePatchPath(string appName)
    {
        return GetBundleFolder(appName) + "/" + PatchFileName;
    }

    public static string GetBundleStreamingPatchPath(string appName)
    {
        return s_StreamingPath + "/" + appName + "/" + PatchFileName;
    }

    public static string GetBundlePath(BundleFileData fileData, string appName)
    {
        return GetBundleFolder(appName) + "/" + fileData.bundleName + BundleExtension;
    }

    public static string GetBundleStreamingPath(BundleFileData fileData, string appName)
    {
        return s_StreamingPath + "/" + appName + "/" + fileData.bundleName + BundleExtension;
    }

    public static string GetBundleUrl(BundleFileData fileData, string patchUrl)
    {
        return patchUrl.TrimEnd('/') + "/" + fileData.bundleName + BundleExtension;
    }
}
