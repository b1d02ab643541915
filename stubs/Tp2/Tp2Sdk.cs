// Stand-in for the anti-cheat SDK (Tp2): it does no checks and records the game status it is told.
// Global namespace, as SDKService, ChannelUtils and ApolloService use it with no using.

/// <summary>
/// Account kinds passed to Tp2UserLogin as int; numbered like UserInfo.account_type in SDKService.cs
/// (0 others/guest, 1 QQ, 2 WeChat).
/// </summary>
public enum Tp2Entry
{
    ENTRY_ID_OTHERS = 0,
    ENTRY_ID_QZONE = 1,
    ENTRY_ID_MM = 2,
}

public enum Tp2GameStatus
{
    FRONTEND = 1,
    BACKEND = 2,
}

public static class Tp2Sdk
{
    public static Tp2GameStatus GameStatus { get; private set; } = Tp2GameStatus.FRONTEND;

    public static void Tp2SdkInitEx(int gameId, string appKey)
    {
    }

    public static void Tp2UserLogin(int accountType, int worldId, string openId, string roleId)
    {
    }

    public static void Tp2SetGamestatus(Tp2GameStatus status)
    {
        GameStatus = status;
    }
}
