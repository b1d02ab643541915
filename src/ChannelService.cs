using XLua;

/// <summary>
/// Creates the login channel (ApolloService) and gives it to the other services; Get is null until
/// Create has run.
/// </summary>
[LuaCallCSharp]
public class ChannelService
{
    private static ApolloService s_Channel = null;

    public static ChannelInterface Get()
    {
        return s_Channel;
    }

    public static ApolloService GetApolloService()
    {
        return s_Channel;
    }

    public static ApolloService Create(LuaService luaService, string appName, ChannelUtils channelUtils)
    {
        Destroy();
        s_Channel = new ApolloService();
        s_Channel.Initialize(luaService, appName, channelUtils);
        return s_Channel;
    }

    public static void Destroy()
    {
        if (s_Channel != null)
        {
            s_Channel.Destroy();
            s_Channel = null;
        }
    }
}
