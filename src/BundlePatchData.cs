using System;

/// <summary>
/// A patch list: its version (a number in text), the app it belongs to, where its bundles are
/// downloaded from, and the bundles.
/// </summary>
[Serializable]
public class BundlePatchData
{
    public string patchVer;
    public string patchAppName;
    public string patchUrl;
    public BundleFileData[] bundleList;
}

/// <summary>
/// One bundle of a patch list: its name, version, md5 and size in bytes, and the bundles it depends on.
/// </summary>
[Serializable]
public class BundleFileData
{
    public string bundleName;
    public string bundleVer;
    public string bundleMD5;
    public long bundleSize;
    public string[] dependList;
}
