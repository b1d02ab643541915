/*
 * Holds the selected server environment and resolves the NSDK host, IP and port for it, keeping a
 * separate go host and port next to the main one. Hosts are loaded lazily from a per-app
 * game_server_entry_config asset, chosen by the current EnvType. IPs come from HTTP DNS or system
 * DNS and stay cached in fields until SetEnv clears them. On iPhone, a set m_ServerDomain
 * overrides all of this. One shared instance is reached through Get.
 */
using System.Net;
using UnityEngine;
// -----------------------------
// 环境管理
// 用于切换不同环境时选择调用不同的链接。
// -----------------------------
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class EnvManager
{
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public enum EnvType
    {
        /// <summary>
        /// TEST starts at 1, so DEV is 2, PRE_RELEASE is 3 and RELEASE is 4.
        /// </summary>
        TEST=1,DEV,PRE_RELEASE,RELEASE
    };

    private string m_NSDKHost;
    private string m_NSDKGoHost;
    private string m_NSDKIP;
    private string m_NSDKGoIP;
    /// <summary>
    /// -1 means no go port is known, and GetNSDKIPWithPort then returns the go IP without a port.
    /// </summary>
    private int m_NSDKGoPort = -1;
    private int m_NSDKLogState = 2;

    private string m_AppName;        //app名称，用于生成配置的文件路径

    /// <summary>
    /// Stays RELEASE until SetEnv is called; ChannelUtils reads it through GetEnv to choose the
    /// update server list.
    /// </summary>
    private EnvType m_Env = EnvType.RELEASE;

    // 用于覆盖掉nsdk 真实的port和域名（tp2配置文件为空或者relase版本的时候才使用）
    public string m_ServerDomain;
    // 用于覆盖掉nsdk 真实的port（tp2配置文件为空或者relase版本的时候才使用）
    public int m_ServerNSDKPort = -1;
    // 存储下来的 nsdk的IP，可以用来在nsdk begin的时候指定IP进行初始化
    public string m_ServerNSDKIP;
    // 染色字符串
    public string m_ServerDyedStr;


    public EnvType GetEnv()
    {
        return m_Env;
    }

    public void SetAppName(string appName)
    {
        m_AppName = appName;
    }

    public void SetEnv(EnvType env)
    {
        Debug.LogFormat("EnvManager.SetEnv {0}", env);
        m_Env = env;
        // The hosts and IPs of the stage set before are dropped. Only DEV loads hosts right away.
        // Other stages load them lazily on the first host or IP request once an app name is set.
        m_NSDKHost = null;
        m_NSDKGoHost = null;
        m_NSDKIP = null;
        m_NSDKGoIP = null;
        // The DEV branch loads the file at once using m_AppName, so SetAppName must be called
        // first for the config path to be right.
        if (m_Env == EnvType.DEV)
        {
            GetHostFromFile();
        }
    }
    public void ResetServerPara()
    {
        // Clears the iPhone overrides; -1 restores the no-port state that GetNSDKIPWithPort
        // checks.
        m_ServerDomain = null;
        m_ServerDyedStr = null;
        m_ServerNSDKIP = null;
        m_ServerNSDKPort = -1;
    }
    public void GetHostFromFile()
    {
        var path = string.Format("{0}/ExtraAssets/game_server_entry_config", m_AppName);
        TextAsset loadData = AssetService.Get().LoadResource<TextAsset>(path);
        // Each EnvType selects its own main host, go host and go port from the same JSON; the file
        // holds no IPs.
        GameServerEntryConfig curGameServerEntryConfig = JsonUtility.FromJson<GameServerEntryConfig>(loadData.text);
        switch (m_Env)
        {
            case EnvType.DEV:
                m_NSDKHost = curGameServerEntryConfig.dev;
                m_NSDKGoHost = curGameServerEntryConfig.goDevDomain;
                m_NSDKGoPort = curGameServerEntryConfig.goDevPort;
                break;
            case EnvType.TEST:
                m_NSDKHost = curGameServerEntryConfig.test;
                m_NSDKGoHost = curGameServerEntryConfig.goTestDomain;
                m_NSDKGoPort = curGameServerEntryConfig.goTestPort;
                break;
            case EnvType.PRE_RELEASE:
                m_NSDKHost = curGameServerEntryConfig.preRelease;
                m_NSDKGoHost = curGameServerEntryConfig.goPreReleaseDomain;
                m_NSDKGoPort = curGameServerEntryConfig.goPreReleasePort;
                break;
            case EnvType.RELEASE:
                m_NSDKHost = curGameServerEntryConfig.release;
                m_NSDKGoHost = curGameServerEntryConfig.goRleaseDomain;
                m_NSDKGoPort = curGameServerEntryConfig.goRleasePort;
                break;
            default:
                break;
        }
        // An IP from HTTP DNS is cached here, so GetNSDKIP returns it without a system DNS lookup;
        // an empty result leaves the cached IP unchanged.
        var httpDnsIP = DNSService.GetHttpDnsIP(m_NSDKHost);
        if (!string.IsNullOrEmpty(httpDnsIP))
        {
            m_NSDKIP = httpDnsIP;
        }
        httpDnsIP = DNSService.GetHttpDnsIP(m_NSDKGoHost);
        if (!string.IsNullOrEmpty(httpDnsIP))
        {
            m_NSDKGoIP = httpDnsIP;
        }
    }
    public string GetNSDKHost(bool isGoHost)
    {
        // With an override domain, the part before the first colon is the host, so "host:9000"
        // gives "host".
        if (Application.platform == RuntimePlatform.IPhonePlayer && m_ServerDomain != null)
        {
            return m_ServerDomain.Split(':')[0];
        }
        // The file is loaded only when the requested kind of host is empty and an app name has
        // been set; otherwise the cached value is returned, which may be null.
        if (((!isGoHost && string.IsNullOrEmpty(m_NSDKHost)) || (isGoHost && string.IsNullOrEmpty(m_NSDKGoHost)))
             && m_AppName != null)
        {
            GetHostFromFile();
        }

        return isGoHost ? m_NSDKGoHost : m_NSDKHost;
    }

    public string GetNSDKIP(bool isGoHost)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer && m_ServerDomain != null)
        {
            // The override IP is resolved once and reused; any port after the colon is parsed into
            // m_ServerNSDKPort on the way.
            if (m_ServerNSDKIP != null)
            {
                return m_ServerNSDKIP;
            }
            string host = m_ServerDomain.Split(':')[0];
            if (m_ServerDomain.Split(':').Length > 1)
            {
                m_ServerNSDKPort = int.Parse(m_ServerDomain.Split(':')[1]);
            }
            if (m_ServerNSDKIP == null)
            {
                // Takes the first address that system DNS returns for the override host.
                m_ServerNSDKIP = System.Net.Dns.GetHostEntry(host).AddressList[0].ToString();
            }
            return m_ServerNSDKIP;
        }
        if ((!isGoHost && string.IsNullOrEmpty(m_NSDKHost)  && m_AppName != null) 
            || (isGoHost && string.IsNullOrEmpty(m_NSDKGoHost) && m_AppName != null))
        {
            GetHostFromFile();
        }

        if (!isGoHost)
        {
            if (string.IsNullOrEmpty(m_NSDKHost) && m_AppName != null)
            {
                GetHostFromFile();
            }
            // A cached IP, from HTTP DNS or an earlier lookup, skips resolution; in the Windows
            // editor the host name itself is used as the IP.
            if (m_NSDKHost != null && m_NSDKIP == null)
            {
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    m_NSDKIP = m_NSDKHost;   // editor模式下会让dns报错
                }
                else
                {
                    m_NSDKIP = System.Net.Dns.GetHostEntry(m_NSDKHost).AddressList[0].ToString();
                }
            }
            return m_NSDKIP;
        }

        if (string.IsNullOrEmpty(m_NSDKGoHost) && m_AppName != null)
        {
            GetHostFromFile();
        }
        if (m_NSDKGoHost != null && m_NSDKGoIP == null)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                m_NSDKGoIP = m_NSDKGoHost;   // editor模式下会让dns报错
            }
            else
            {
                m_NSDKGoIP = System.Net.Dns.GetHostEntry(m_NSDKGoHost).AddressList[0].ToString();
            }
        }
        return m_NSDKGoIP;
    }

    public string GetNSDKIPWithPort(bool isGoHost)
    {
        string address = GetNSDKIP(isGoHost);
        // Only the go address gets a port; the main address is returned exactly as GetNSDKIP gives
        // it.
        if (isGoHost)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer && m_ServerDomain != null)
            {
                if (m_ServerNSDKPort != -1)
                {
                    address = address + ":" + m_ServerNSDKPort;
                }
                else
                {
                    // If no override port was parsed, the iPhone path appends 8099.
                    address = address + ":8099";
                }
                return address;
            }
            if (address != null && m_NSDKGoPort != -1)
            {
                // With port 7000, for example, the go IP gets ":7000" appended.
                address = address + ":" + m_NSDKGoPort;
            }
        }
        return address;
        
    }

    public int GetNSDKLogState()
    {
        return m_NSDKLogState;
    }
    public void SetNSDKLogState(int logState)
    {
        m_NSDKLogState = logState;
    }

    /// <summary>
    /// Lock object for the double-checked creation in Get.
    /// </summary>
    private static object s_SingletonLock = new object();
    private static EnvManager s_Singleton;
    public static EnvManager Get()
    {
        // 这里为什么需要进行两次判空
        // s_Singleton=null
        // 线程1读取s_Singleton==null,通过
        // 此时线程2读取也为null，也通过
        //      线程2使用锁进行锁定，开始创建实例
        // 线程1到这里时，s_Singleton已经创建完毕，不为null了
        if (s_Singleton == null)
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = new EnvManager();
                }
            }
        }
        return s_Singleton;
    }
}
