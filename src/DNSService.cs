using System.Net;
using System.Net.Sockets;

/// <summary>
/// Resolves server domains. No HTTP DNS service is had here, so the system resolver answers: the first
/// IPv4 address of the domain, or null when it has none.
/// </summary>
public static class DNSService
{
    private static string s_OpenId;

    public static string GetHttpDnsIP(string domain)
    {
        if (string.IsNullOrEmpty(domain))
        {
            return null;
        }
        try
        {
            foreach (IPAddress address in Dns.GetHostAddresses(domain))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address.ToString();
                }
            }
        }
        catch (SocketException)
        {
        }
        return null;
    }

    /// <summary>
    /// The open id the HTTP DNS service would report its lookups under.
    /// </summary>
    public static void WGSetDnsOpenId(string openId)
    {
        s_OpenId = openId;
    }
}
