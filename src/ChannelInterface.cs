/// <summary>
/// The login channel (the platform SDK's account) as the other services see it: who is logged in
/// and how, and opening web pages with the login ticket. ApolloService implements it.
/// </summary>
public interface ChannelInterface
{
    int GetLoginType();
    LoginStatisticInfo GetLoginStatisticInfo();
    void OpenUrl(string url, bool addTicket = false, string extraData = "", string orientation = "auto");
    ulong GetUin();
    string GetSkey();
}
