using UnityEngine;
using System.Collections.Generic;
using NSDKInterface;
using System;
using System.Runtime.InteropServices;
using System.Text;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class NSDKService
{
    static object s_SingletonLock = new object();
    private static NSDKService s_Singleton = null;
    // Held for the life of the class so that native code never calls a collected delegate.
    private static NSDKInterface.OnGetGameMessageFunc s_OnGetGameMessageFunc = OnGetGameMessage;

    private static readonly string TLOG_DIVIDE = "|";                       // tlog 的分隔符

    // 网络类型
    public enum enNetType
    {
        EN_NET_UNKNOWN = 0,
        EN_NET_WIFI = 1,
        NE_NET_MOBILEDATA = 2
    }

    public static NSDKService Get()
    {
        if (s_Singleton == null)
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                    s_Singleton = new NSDKService();
            }
        }
        return s_Singleton;
    }

    public static int InitHallAdapter(IntPtr hpInitParam)
    {
        LogUtil.Log2File("NSDK: init hall adapter started");
        int ret = NSDKInterface.NSDK.InitHallAdapter(hpInitParam);
        LogUtil.Log2File("NSDK: init hall adapter ended");
        return ret;
    }

    public static int FinalHallAdapter()
    {
        LogUtil.Log2File("NSDK: final adapter started");
        int ret = NSDKInterface.NSDK.FinalHallAdapter();
        LogUtil.Log2File("NSDK: final adapter ended");
        return ret;
    }

    public static bool m_IsSetLogin = false;

    public static void SetLoginOutState()
    {
        m_IsSetLogin = false;
    }

    static public int SendGameMessage(byte[] buffer, int len, int svrid = 0, byte[] session = null)
    {
        LogUtil.Log2File("NSDK: send game message started");
        byte[] newSession = ExtendZeroTail(session);
        int ret = NSDKInterface.NSDK.SendGameMessage(buffer, len, svrid, newSession);
        LogUtil.Log2File("NSDK: send game message ended");
        return ret;
    }

    static public int GetAppScenes()
    {
        LogUtil.Log2File("NSDK: int get app scene started");
        int ret = NSDKInterface.NSDK.GetAppScenes();
        LogUtil.Log2File("NSDK: int get app scene ended");
        return ret;
    }

    static public int QuickEnter(int iSceneID)
    {
        LogUtil.Log2File("NSDK: quick enter started");
        int ret = NSDKInterface.NSDK.QuickEnter(iSceneID);
        LogUtil.Log2File("NSDK: quick enter ended");
        return ret;
    }

    static public int EnterNormalTable(Int32 iAppID, byte[] szRule, byte[] szLevel)
    {
        LogUtil.Log2File("NSDK: enter normal table started");
        byte[] newRule = ExtendZeroTail(szRule);
        byte[] newLevel = ExtendZeroTail(szLevel);
        int ret = NSDKInterface.NSDK.EnterNormalTable(iAppID, newRule, newLevel);
        LogUtil.Log2File("NSDK: enter normal table ended");
        return ret;
    }

    static public int EnterUnusualTable(Int32 iAppID, byte[] szRule, byte[] szLevel, byte[] szTsvrEpara)
    {
        LogUtil.Log2File("NSDK: enter unusual table started");
        byte[] newRule = ExtendZeroTail(szRule);
        byte[] newLevel = ExtendZeroTail(szLevel);
        byte[] newTsvrEpara = ExtendZeroTail(szTsvrEpara);
        int ret = NSDKInterface.NSDK.EnterUnusualTable(iAppID, newRule, newLevel, newTsvrEpara);
        LogUtil.Log2File("NSDK: enter unusual table ended");
        return ret;
    }

    static public int LeaveTable()
    {
        LogUtil.Log2File("NSDK: leave table started");
        int ret = NSDKInterface.NSDK.LeaveTable();
        LogUtil.Log2File("NSDK: leave table ended");
        return ret;
    }

    static public int ApplyTable(byte[] szApplyParam)
    {
        LogUtil.Log2File("NSDK: apply table started");
        byte[] newApplyParam = ExtendZeroTail(szApplyParam);
        int ret = NSDKInterface.NSDK.ApplyTable(newApplyParam);
        LogUtil.Log2File("NSDK: apply table ended");
        return ret;
    }

    static public int EnterApplyTable(byte[] szApplyTableID)
    {
        LogUtil.Log2File("NSDK: enter apply table started");
        byte[] newApplyTableID = ExtendZeroTail(szApplyTableID);
        int ret = NSDKInterface.NSDK.EnterApplyTable(newApplyTableID);
        LogUtil.Log2File("NSDK: enter apply table ended");
        return ret;
    }

    static public int GetTableInfo(byte[] szApplyTableID, IntPtr szOutInfo, int iLen)
    {
        LogUtil.Log2File("NSDK: get table info started");
        byte[] newApplyTableID = ExtendZeroTail(szApplyTableID);
        int ret = NSDKInterface.NSDK.GetTableInfo(newApplyTableID, szOutInfo, iLen);
        LogUtil.Log2File("NSDK: get table info ended");
        return ret;
    }

    static public int QueryPlayerInfo(byte[] szQueryStr, int len, byte[] szBackString = null)
    {
        LogUtil.Log2File("NSDK: query player info started");
        byte[] newQueryStr = ExtendZeroTail(szQueryStr);
        byte[] newBackString = ExtendZeroTail(szBackString);
        int ret = NSDKInterface.NSDK.QueryPlayerInfo(newQueryStr, len, newBackString);
        LogUtil.Log2File("NSDK: query player info ended");
        return ret;
    }

    static public int SendFriendGameMessage(byte[] buffer, int len)
    {
        LogUtil.Log2File("NSDK: send friend game started");
        byte[] newBuffer = ExtendZeroTail(buffer);
        int ret = NSDKInterface.NSDK.SendFriendGameMessage(newBuffer, len);
        LogUtil.Log2File("NSDK: send friend game ended");
        return ret;
    }

    static public int QuerySignup(byte[] buffer, int len, byte[] szBackString = null)
    {
        LogUtil.Log2File("NSDK: query sign up started");
        byte[] newBuffer = ExtendZeroTail(buffer);
        byte[] newBackString = ExtendZeroTail(szBackString);
        int ret = NSDKInterface.NSDK.QuerySignup(newBuffer, len, newBackString);
        LogUtil.Log2File("NSDK: query sign up ended");
        return ret;
    }

    static public int Signup(byte[] buffer, int len)
    {
        LogUtil.Log2File("NSDK: sign up started");
        byte[] newBuffer = ExtendZeroTail(buffer);
        int ret = NSDKInterface.NSDK.Signup(newBuffer, len);
        LogUtil.Log2File("NSDK: sign up ended");
        return ret;
    }

    static public int TableReady(int applyID)
    {
        LogUtil.Log2File("NSDK: table ready started");
        int ret = NSDKInterface.NSDK.TableReady(applyID);
        LogUtil.Log2File("NSDK: table ready ended");
        return ret;
    }

    static public int SetNSDKDir(byte[] dir, int len)
    {
        LogUtil.Log2File("NSDK: set nsdk dir started");
        byte[] newDir = ExtendZeroTail(dir);
        int ret = NSDKInterface.NSDK.SetNSDKDir(newDir, len);
        LogUtil.Log2File("NSDK: set nsdk dir ended");
        return ret;
    }

    static public int SetLoginInfo(byte[] szJson, int len)
    {
        LogUtil.Log2File("NSDK: set login info started");
        byte[] newJson = ExtendZeroTail(szJson);
        int ret = NSDKInterface.NSDK.SetLoginInfo(newJson, len);
        LogUtil.Log2File("NSDK: set login info ended");
        return ret;
    }

    static public int QueryNoticeInfo(byte[] szBackString = null)
    {
        LogUtil.Log2File("NSDK: query notice info started");
        byte[] newBackString = ExtendZeroTail(szBackString);
        int ret = NSDKInterface.NSDK.QueryNoticeInfo(newBackString);
        LogUtil.Log2File("NSDK: query notice info ended");
        return ret;
    }

    static public int TransmitServerMessage(byte[] szMsg, int iMsgLen, string rawUrl, bool autoAddHost, string srcFE = null)
    {
        if (autoAddHost)
        {
            string host = EnvManager.Get().GetNSDKIP(false);
            if(host == null)
            {
                Debug.Log("nsdk host is null");
                return -1;
            }
            rawUrl = host + rawUrl;
        }
        byte[] szURL = System.Text.Encoding.UTF8.GetBytes(rawUrl);

        byte[] newMsg = ExtendZeroTail(szMsg);
        byte[] newURL = ExtendZeroTail(szURL);
        string strMsg = System.Text.Encoding.UTF8.GetString(newMsg);
        string strURL = System.Text.Encoding.UTF8.GetString(newURL);
        LogUtil.Log2File(String.Format("NSDK: transmit server message started, msg:{0}, iMsgLen:{1}, url:{2}", strMsg, iMsgLen, strURL));

        int ret = 0;

        if (srcFE == null)
        {
            ret = NSDKInterface.NSDK.TransmitServerMessage(newMsg, iMsgLen, newURL, null);
        }
        else
        {
            byte[] tmp = System.Text.Encoding.UTF8.GetBytes(srcFE);
            byte[] srcFEBytes = ExtendZeroTail(tmp);
            ret = NSDKInterface.NSDK.TransmitServerMessage(newMsg, iMsgLen, newURL, srcFEBytes);
        }

        LogUtil.Log2File("NSDK: transmit server message ended");
        return ret;
    }

    static public int GetLastScene()
    {
        LogUtil.Log2File("NSDK: get last scene started");
        int ret = NSDKInterface.NSDK.GetLastScene();
        LogUtil.Log2File("NSDK: get last scene ended");
        return ret;
    }

    [Serializable]
    class NSDKConfigDomains
    {
        public string Domain; 
        public string[] Ips;
    }

    [Serializable]
    class NSDKSvrHost
    {
        public string PtLogin;
        public string TServer;
        public string GServer;
        public string ConfigSvr;
        public string RouteSvr;
        public string FreeMatch;
        public string Query;
        public string Signup;
    }

    [Serializable]
    class NSDKConfig
    {
        public int UseWebSocket;
        public string DefaultHost;
        public string DefaultGoHost;
        public string DeviceID;
        public string RunMode;
        public int LogState;
        public int acctype;
        public int nettype;
        public int PlatID;
        public NSDKConfigDomains[] Domains;
        public string DyedStr;
        public NSDKSvrHost SvrHost;
    }
    public static int SetNSDKConfig()
    {
        NSDKConfig config = new NSDKConfig();
        config.UseWebSocket = 1;
        config.DefaultHost = EnvManager.Get().GetNSDKIPWithPort(true); 
        config.DefaultGoHost = EnvManager.Get().GetNSDKIPWithPort(true);
        config.DeviceID = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        config.RunMode = UnityEngine.Debug.isDebugBuild ? "debug" : "release";
        config.PlatID = 101;

        config.LogState = EnvManager.Get().GetNSDKLogState();

        //NSDK内部域名解析表
        NSDKConfigDomains[] domains = new NSDKConfigDomains[2];
        domains[0] = new NSDKConfigDomains();
        domains[0].Domain = EnvManager.Get().GetNSDKHost(false);
        domains[0].Ips = new string[1];
        domains[0].Ips[0] = EnvManager.Get().GetNSDKIP(false);

        domains[1] = new NSDKConfigDomains();
        domains[1].Domain = EnvManager.Get().GetNSDKHost(true);
        domains[1].Ips = new string[1];
        domains[1].Ips[0] = EnvManager.Get().GetNSDKIP(true);

        config.Domains = domains;
        if(EnvManager.Get().m_ServerDyedStr != null)
        {
            config.DyedStr = EnvManager.Get().m_ServerDyedStr;
        }

        //设置登录类型 -- 编辑器中没有该值
        ChannelInterface channelService = ChannelService.Get();
        if (channelService != null)
            config.acctype = channelService.GetLoginType();

        //获取网络类型
        switch (UnityEngine.Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                config.nettype = (int)enNetType.EN_NET_UNKNOWN; 
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                config.nettype = (int)enNetType.NE_NET_MOBILEDATA;
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                config.nettype = (int)enNetType.EN_NET_WIFI; 
                break;
            default:
                break;
        }
        string json = UnityEngine.JsonUtility.ToJson(config);
        byte[] buffer = Encoding.UTF8.GetBytes(json);

        LogUtil.Log2File("NSDK: set nsdk config started,config:" + json);
        int ret = NSDKInterface.NSDK.SetNSDKConfig(ExtendZeroTail(buffer));
        LogUtil.Log2File("NSDK: set nsdk config ended");
        return ret;
    }

     static public int Reconnect()
    {
        LogUtil.Log2File("NSDK: reconnect started");
        int ret = NSDKInterface.NSDK.Reconnect();          
        LogUtil.Log2File("NSDK: reconnect ended");
        return ret;
    }

    static public int SetOpenLoginInfo(byte[] szJson, int len)
    {
        byte[] newOpenLoginInfo = ExtendZeroTail(szJson);
        LogUtil.Log2File("NSDK: set open login info started");
        int ret = NSDKInterface.NSDK.SetOpenLoginInfo(newOpenLoginInfo, len);
        LogUtil.Log2File("NSDK: set open login info ended");
        return ret;
    }


    /*
     * 埋点
     * 对战场点击操作的求情和反馈上报。
     */
    static public int ClickTlogReport(int appID, ulong uin, string loginType, string operationID, string entityInstanceID, string sceneID, byte[] szBackString = null)
    {
        if (operationID == null) { return -1; }
        string header = GenTlogReportCommHeader("ButtonClick", appID, uin, loginType);

        StringBuilder sb = new StringBuilder(512);
        sb.Append(header).Append(TLOG_DIVIDE);
        sb.Append(operationID).Append(TLOG_DIVIDE);
        sb.Append(sceneID).Append(TLOG_DIVIDE);
        sb.Append(entityInstanceID).Append(TLOG_DIVIDE);
        sb.Append(1);

        string content = sb.ToString();
        byte[] message = Encoding.UTF8.GetBytes(content);
        if(message == null) { return -1; }

        byte[] back = ExtendZeroTail(szBackString);
        NSDKInterface.NSDK.TlogReport(message, message.Length, back);
        return 0;
    }

    static public int CheckPointTlogReport(int appID, ulong uin, string loginType, int serialID, byte[] szBackString = null)
    {
        CheckPointDataCache cache = CheckPointDataCache.Get();
        if (!cache.CheckAndSetReportFlag(serialID))
        {
            Debug.LogFormat("this point #{0} has been reported, do not report duplicately.", serialID);
            return 0;
        }

        string header = GenTlogReportCommHeader("ClientCheckPoint", 0, uin, loginType);

        StringBuilder sb = new StringBuilder(512);
        sb.AppendFormat("{0}|{1}|{2}|{3}", header, cache.GetLoginSerialID(), serialID, appID);

        string content = sb.ToString();
        Debug.LogFormat("check point tlog: {0}", content);
        byte[] message = Encoding.UTF8.GetBytes(content);
        if (message == null) { return -1; }

        byte[] back = ExtendZeroTail(szBackString);
        NSDKInterface.NSDK.TlogReport(message, message.Length, back);
        return 0;
    }

    /**
     * 服务器请求失败上报
     * tableName: ServerRequestFailed
     */
    static public int ServerRequestFailedReport(int appID, ulong uin, string loginType, string operationID, int errCode, byte[] szBackString = null)
    {
        if (operationID == null) { return -1; }
        string header = GenServerRequestFailedReportHeader("ServerRequestFailed", appID, uin, loginType);

        StringBuilder sb = new StringBuilder(512);
        sb.Append(header).Append(TLOG_DIVIDE);
        sb.Append(operationID).Append(TLOG_DIVIDE);
        sb.Append(errCode);


        string content = sb.ToString();

        byte[] message = Encoding.UTF8.GetBytes(content);
        if (message == null) { return -1; }

        byte[] back = ExtendZeroTail(szBackString);
        NSDKInterface.NSDK.TlogReport(message, message.Length, back);
        return 0;

    }


    static string GenServerRequestFailedReportHeader(string tableName, int appID, ulong uin, string loginType)
    {
        StringBuilder sb = new StringBuilder(512);

        string openID = "0";
        string qqAppID = "0";
        ChannelInterface channel = ChannelService.Get();
        if (channel != null)
        {
            LoginStatisticInfo info = channel.GetLoginStatisticInfo();
            if (info != null)
            {
                LogUtil.Log2File("ClickTlogReport loginPlatform = " + info.loginPlatform);
                openID = info.openID;
                qqAppID = loginType == "qq" ? info.qqAppID : loginType == "wechat" ? info.wechatAppID : string.Empty;
            }
        }

        int platID = 1;
        int loginPlatform = 0;
#if UNITY_ANDROID && !UNITY_EDITOR
                            platID = 2;
#endif
        loginPlatform = (loginType == "qq") ? 4 : ((loginType == "wechat") ? 2 : 5);

        // MBS自动拉起的上报
        // tableName|appID|clickTime|qqAppID|platID|loginPlatform|openID|uin
        sb.Append(tableName).Append(TLOG_DIVIDE);                                                        // tableName
        sb.Append(appID).Append(TLOG_DIVIDE);                                                            // appID
        sb.Append(TimeUtil.Get().NowToString("yyyy-MM-dd HH:mm:ss")).Append(TLOG_DIVIDE);       // 点击时间
        sb.Append(qqAppID).Append(TLOG_DIVIDE);                                                          // qqAppID（单游戏id）
        sb.Append(platID).Append(TLOG_DIVIDE);                                                            // platID
        sb.Append(loginPlatform).Append(TLOG_DIVIDE);                                                   // loginPlatform
        sb.Append(openID).Append(TLOG_DIVIDE);                                                          // openID
        sb.Append(uin);                                                                                  // uin openID 和 uin为用户id

        return sb.ToString();
    }
    

    static string GenTlogReportCommHeader(string tableName, int appID, ulong uin, string loginType)
    {
        StringBuilder sb = new StringBuilder(512);

        string openID = "0";
        string qqAppID = "0";
        ChannelInterface channel = ChannelService.Get();
        if (channel != null)
        {
            LoginStatisticInfo info = channel.GetLoginStatisticInfo();
            if (info != null)
            {
                LogUtil.Log2File("ClickTlogReport loginPlatform = " + info.loginPlatform);
                openID = info.openID;
                qqAppID = loginType == "qq"? info.qqAppID : loginType == "wechat"? info.wechatAppID : string.Empty;
            }
        }
       
        int platID = 1;
        int loginPlatform = 0;
#if UNITY_ANDROID && !UNITY_EDITOR
                            platID = 2;
#endif
        loginPlatform = (loginType == "qq") ? 4 : ((loginType == "wechat") ? 2 : 5);

        // MBS自动拉起的上报
        // tableName|appID|clickTime|qqAppID|platID|loginPlatform|uin|gameVersion|openID
        sb.Append(tableName).Append(TLOG_DIVIDE);                                                        // tableName
        sb.Append(appID).Append(TLOG_DIVIDE);                                                            // appID
        sb.Append(TimeUtil.Get().NowToString("yyyy-MM-dd HH:mm:ss")).Append(TLOG_DIVIDE);       // 点击时间
        sb.Append(qqAppID).Append(TLOG_DIVIDE);                                                          // qqAppID（单游戏id）
        sb.Append(platID).Append(TLOG_DIVIDE);                                                            // platID
        sb.Append(loginPlatform).Append(TLOG_DIVIDE);                                                   // loginPlatform
        sb.Append(uin).Append(TLOG_DIVIDE);                                                   // uin

        sb.Append(Application.version).Append(TLOG_DIVIDE);                                             // 游戏版本
        sb.Append(openID);                                                                                  // uin openID 和 uin为用户id

        return sb.ToString();
    }

    static private byte[] ExtendZeroTail(byte[] original)
    {
        byte[] newBuffer = null;
        if (original == null)
        {
            newBuffer = new byte[1];
        }
        else
        {
            newBuffer = new byte[original.Length + 1];
            original.CopyTo(newBuffer, 0);
        }

        newBuffer[newBuffer.Length - 1] = 0;

        return newBuffer;
    }

    public static string GetTableInfoWrap(byte[] szApplyTableID)
    {
        var length = 10 * 1024;
        IntPtr p = Marshal.AllocHGlobal(length);
        int result = GetTableInfo(szApplyTableID, p, length);
        if (result != 0)
        {
            LogUtil.Log(string.Format("GetTableInfo result 1: {0}", result));
            Marshal.FreeHGlobal(p);
            if (result == 917509)
            {
                // 0x000E0005 //  请求失败，空间不足 
                length = 10 * 1024 * 10;
                p = Marshal.AllocHGlobal(length);
                result = GetTableInfo(szApplyTableID, p, length);
                if (result != 0)
                {
                    Marshal.FreeHGlobal(p);
                    p = IntPtr.Zero;
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }  
        }
        string ret = Marshal.PtrToStringAnsi(p);
        LogUtil.Log(string.Format("GetTableInfo: {0}", ret));
        if (p != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(p);
            p = IntPtr.Zero;
        }
        return ret;
    }

    public static int GetTableInfoWrapV2(byte[] szApplyTableID)
    {
        var length = 10 * 1024;
        IntPtr p = Marshal.AllocHGlobal(length);
        int result = GetTableInfo(szApplyTableID, p, length);
        if (result != 0)
        {
            LogUtil.Log(string.Format("GetTableInfo result 1: {0}", result));
            Marshal.FreeHGlobal(p);
            if (result == 917509)
            {
                // 0x000E0005 //  请求失败，空间不足 
                length = 10 * 1024 * 10;
                p = Marshal.AllocHGlobal(length);
                result = GetTableInfo(szApplyTableID, p, length);
                if (result != 0)
                {
                    Marshal.FreeHGlobal(p);
                    p = IntPtr.Zero;
                    return -1;
                }
            }
            else
            {
                return -2;
            }
        }
        Marshal.FreeHGlobal(p);
        return 0;
    }

    //游戏调用NSDK说需要给应用的程序返回游戏数据
    [AOT.MonoPInvokeCallback(typeof(NSDKInterface.OnGetGameMessageFunc))]
    public static bool OnGetGameMessage(IntPtr buffer, int len)
    {
        byte[] managedArray = new byte[len];
        Marshal.Copy(buffer, managedArray, 0, len);
        string str = Encoding.UTF8.GetString(managedArray);
        LogUtil.Log(string.Format("GetGameMessage result: {0}", str));
        LuaService.Get().AppEvent(str);
        return true;
    }

    public void Initalize(LuaService luaService)
    {
        LogUtil.Log("Initalize");
        string dir = PathUtil.GetWritePath("NSDK", true, false);
        byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(dir);
        int result = SetNSDKDir(bytes, bytes.Length);
        if (result != 0)
        {
            Debug.Log(" set nsdk dir failed");
        }
    }

    public void InitPlugin()
    {
        LogUtil.Log("InitPlugin");
        //ios下只有setlogininfo后才认为用户已经完成登录，此时可以初始化adapter
        if (Application.platform == RuntimePlatform.IPhonePlayer && !m_IsSetLogin)
        {
            return;
        }
        NSDKInterface.HPCallback cb;
        cb = new NSDKInterface.HPCallback();
        cb.size = Marshal.SizeOf(cb);
        LogUtil.Log(string.Format("size of callback structure is {0}", cb.size));
        cb.OnGetGameMessage = s_OnGetGameMessageFunc;
        IntPtr ptr = Marshal.AllocHGlobal(cb.size);
        Marshal.StructureToPtr(cb, ptr, true);
        int ret = InitHallAdapter(ptr);
        if (ret != 0)
        {
            Debug.Log("initHallAdapter error code:" + ret);
        }
    }

    public void Destroy()
    {
        int ret = FinalHallAdapter();
        if (ret != 0)
        {
            Debug.Log("FinalHallAdapter error code:" + ret);
        }
        SetLoginOutState();
    }

    public String FormatEventString(String id, String type)
    {
        return String.Format("{{\"eID\": \"{0}\", \"eType\": \"{1}\", \"ePath\": \"\", \"ePara\": {{}}}}", id, type);
    }

    // 登录成功后， 初始化adapter，
    public void InitAdapterAfterLogin(String loginJson)
    {
        Debug.Log("nsdk login json:" + loginJson);
        CheckPointDataCache.Get().ClearCheckPoints();

        int ret = SetNSDKConfig();
        if (ret != 0)
        {
            Debug.Log("set nsdk config error code: " + ret);
        }
        Debug.Log("device id:" + SystemInfo.deviceUniqueIdentifier);

        byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(loginJson);
        ret = SetLoginInfo(bytes, bytes.Length);
        if (ret != 0)
        {
            Debug.Log("set nsdk login failed, result=" + ret);
        }
        //ios 标记已设置过login info，防止调用InitPlugin时还强制重置adapter
        m_IsSetLogin = true;
        InitPlugin();
    }

    public static UInt64 GetNSDKUin()
    {
        return 0;
    }
}
