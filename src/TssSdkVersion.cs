/// <summary>
/// Returns the C# SDK version string, which is held as a fixed constant.
/// </summary>
public class TssSdkVersion
{
    const string cs_sdk_version = "C# SDK ver: 1.7.2";
    public static string GetSdkVersion()
    {
        return cs_sdk_version;
    }
}
