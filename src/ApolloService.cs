/*
 * Connects the Apollo SDK's account, gateway, pay, share, notice, location and wake-up services to
 * the Lua layer, and reports outcomes to Lua as events passed to LuaService.ChannelEvent.
 * Initialize reads channel_data into m_ApolloBaseData, sets up the SDK services and subscribes the
 * callbacks. A platform login ends in AccountLoginCallback, which either asks Lua for the
 * real-name popup or calls InitializeConnector; the connector's LoginCallback then attaches the
 * receive handler and sends the gateway login through LoginConnect. RecieveConnectorDataHandler
 * dispatches each reply by Cmd, storing uin, skey and app id and starting the skey-refresh and
 * hello timers that RefreshSkey and SayHelloToTConnd check on every call. Logout and Destroy tear
 * the connector down, and the login-throttling counters in m_LoginTimesData are loaded in
 * Initialize and saved in Destroy.
 */
using Apollo;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Rendering;
using XLua;

/// <summary>
/// 腾讯无界Lua服务类，此脚本请勿修改。
/// </summary>

[LuaCallCSharp]
public class ApolloService : ChannelInterface
{
    /// <summary>
    /// Stays null if Initialize cannot load channel_data. Most methods read it without a check, so
    /// they expect Initialize to have completed.
    /// </summary>
    private ApolloBaseData m_ApolloBaseData;    // 从channel_data中读取Apollo信息
    /// <summary>
    /// May be null. Every event send in this class checks it first, so without Lua the service
    /// still runs but reports nothing.
    /// </summary>
    private LuaService m_LuaService;            // Lua服务

    /// <summary>
    /// Set in Initialize. Login, AutoLogin and IsInstallWeChat return early while it is null.
    /// </summary>
    private IApolloAccountService m_AccountService;
    /// <summary>
    /// Login sets it before calling the SDK, and AccountLoginCallback overwrites it with the
    /// platform the SDK reports. It selects the app id, account type and report entry in every
    /// gateway message.
    /// </summary>
    private ApolloPlatform m_LoginPlatform;
    /// <summary>
    /// Launch source taken from the last wake-up: "WXGameCenter", "QQGameCenter" or "other".
    /// LoginConnect turns it into LaunchSource.
    /// </summary>
    private string m_LoginGameCenterType = "other";
    private IApolloSnsService m_SnsService;
    /// <summary>
    /// Created once by InitializePayService after a successful connect. Pay and PayQQVIP use it
    /// directly.
    /// </summary>
    private IApolloPayService m_PayService;
    /// <summary>
    /// Gateway connection. Each InitializeConnector call creates a new one, and Logout and Destroy
    /// disconnect, destroy and null it.
    /// </summary>
    private IApolloConnector m_Connector;
    /// <summary>
    /// Set by AccountLoginCallback, then replaced in LoginCallback by the info the connector
    /// reports. Its OpenId keys the real-name flag in PlayerPrefs and fills the gateway messages.
    /// </summary>
    private ApolloLoginInfo m_LoginInfo;
    /// <summary>
    /// Kept so that LoginCallback can detach the exact delegate instance that InitializeConnector
    /// attached.
    /// </summary>
    private ConnectEventHandler m_ConnectEventHandler;
    /// <summary>
    /// Kept so that the old handler can be detached before a new one is attached, and again in
    /// Destroy.
    /// </summary>
    private RecvedDataHandler m_ReceiveDataHandler;
    /// <summary>
    /// The lambda is stored in a field so that Destroy can unsubscribe the same instance.
    /// </summary>
    private OnRelationNotifyHandle m_QueryMyInfo;           // 查询个人信息
    /// <summary>
    /// Stored for the same reason, so that Destroy can remove it from onShareEvent.
    /// </summary>
    private OnApolloShareEvenHandle m_ShareEvent;
    /// <summary>
    /// Share and ShareImage do nothing while this is null.
    /// </summary>
    private ApolloShareLogic m_ShareLogic;

    /// <summary>
    /// UpdateApp, SetUserUpdate and AppInstall each do nothing while this is null.
    /// </summary>
    private ChannelUtils m_ChannelUtils;

    private IApolloLbsService m_LbsService;
    /// <summary>
    /// Stored so that Destroy can unsubscribe it from onLocationGotEvent.
    /// </summary>
    private OnLocationGotNotifyHandle m_LocationEvent;

    /// <summary>
    /// Platform from the last wake-up notification. DoSwitchUser picks its login platform from it,
    /// and Logout resets it to E_Platform_NULL.
    /// </summary>
    private ApolloPlatform m_WakeupPlatform;
    /// <summary>
    /// ApolloWakeUpNotify moves it to 1 on a game-center launch, and DoSwitchUser moves it from 1
    /// to 2.
    /// </summary>
    private int m_IsClearLoginGameCenterTypeStep = 0; // 0：还未ApolloWakeUpNotify 1：已ApolloWakeUpNotify 2：已DoSwitchUser

    /// <summary>
    /// In-memory login-throttling state that IsCanLogin reads.
    /// </summary>
    class LoginTimesData
    {
        /// <summary>
        /// Seconds from TimeUtil.NowSeconds(false) at the last connect result. On a first run it
        /// holds the startup time.
        /// </summary>
        public double lastLoginTime;
        /// <summary>
        /// Count of consecutive failed connects. A successful connect resets it to 0.
        /// </summary>
        public int loginFailedTimes;
    };
    /// <summary>
    /// Filled from PlayerPrefs by GetLoginTimesData and written back only by SetLoginTimesData.
    /// </summary>
    private LoginTimesData m_LoginTimesData = new LoginTimesData();

    /// <summary>
    /// QueryPersonalInfo acts only on MY_INFO. FRIENDS_INFO and NEIGHBORHOOD are accepted and do
    /// nothing there.
    /// </summary>
    public enum QueryType
    {
        MY_INFO = 1,
        FRIENDS_INFO = 2,
        NEIGHBORHOOD = 3,
    }

    /// <summary>
    /// Stays 0 until a gateway login reply sets it. OpenUrl tickets and the refresh and hello
    /// messages send whatever value it holds.
    /// </summary>
    private ulong m_Uin = 0;
    private int m_GameAppID = 0;
    /// <summary>
    /// Replaced by each login reply and each skey-refresh reply. GetSkey and OpenUrl tickets read
    /// it.
    /// </summary>
    private string m_Skey = string.Empty;
    /// <summary>
    /// Used to build the channel_data asset path and passed on to GVoice.
    /// </summary>
    private string m_AppName;

    /// <summary>
    /// Set from WebViewType in the gateway login reply, and read by OpenUrl to choose the browser.
    /// </summary>
    private int m_WebviewChannel = 0;

    //实名浮层
    private int m_ShowRealNamePop = 0;

    //每隔30分钟发Skey给TConnd
    private float m_NextRefreshSkeyTime;
    /// <summary>
    /// Seconds added to Time.time, so 1800 matches the 30 minutes in the comment above.
    /// </summary>
    private const int REFRESH_SKEY_PERIOD = 1800;

    //每隔2分钟发hello给TConnd
    private float m_NextTConndHelloTime;
    /// <summary>
    /// Seconds added to Time.time, so 120 matches the two minutes above. TryReconnectTconnd also
    /// uses this timer as its window.
    /// </summary>
    private const int TConnd_HELLO_PERIOD = 120;

    //登录前公告
    private const string NOTICE_BEFORE_LOGIN_ID = "1";

    /// <summary>
    /// Records which kind of purchase is in progress, so that PayEventCallback can label the result
    /// it receives.
    /// </summary>
    enum RequestPayType
    {
        PAY_NULL = 0,
        PAY_COIN = 1,
        PAY_QQ_VIP = 2,
        PAY_QQ_SVIP = 3,
    };
    /// <summary>
    /// Set by Pay and PayQQVIP just before the SDK call. PayEventCallback resets it unless a
    /// relogin is needed.
    /// </summary>
    private RequestPayType m_RequestPayType = RequestPayType.PAY_NULL;


    /// <summary>
    /// 初始化方法
    /// </summary>
    public void Initialize(LuaService luaService, string appName, ChannelUtils channelUtils)
    {
        // Stored before the asset check, so it is set even when loading fails.
        m_AppName = appName;
        // For appName "Game" the asset path is "Game/ExtraAssets/channel_data".
        string channelDataConfigPath = string.Format("{0}/ExtraAssets/channel_data", appName);
        TextAsset channelData = AssetService.Get().LoadResource<TextAsset>(channelDataConfigPath);
        // If the asset is missing, the method returns before any SDK setup and every service field
        // stays unset.
        if (channelData == null)
        {
            Debug.LogErrorFormat("fail to read apollo config, name:{0}", channelDataConfigPath);
            return;
        }

        // JsonUtility fills ApolloBaseData fields by name from the JSON text. App ids, gateway
        // hosts, pay settings and feature flags all come from here.
        m_ApolloBaseData = JsonUtility.FromJson<ApolloBaseData>(channelData.text);

        m_LuaService = luaService;

        // 初始化无界
        ApolloInfo info = new ApolloInfo(m_ApolloBaseData.qqAppid, m_ApolloBaseData.wechatAppid, 1024 * 100, string.Empty);
        // The SDK instance is initialized with both app ids before any of the GetService calls
        // below, all of which go through IApollo.Instance.
        IApollo.Instance.Initialize(info);

        // 设置日记优先级
        IApollo.Instance.SetLogPriority(ApolloLogPriority.E_LogInfo);

        // Turns on the report service's exception handler at LogException severity.
        IApolloReportService apolloReport = IApollo.Instance.GetService(ApolloServiceType.E_Service_Report) as IApolloReportService;
        apolloReport.EnableExceptionHandler(LogSeverity.LogException);

        // The account service is initialized before LoginEvent is subscribed, so the callback is
        // in place before any Login call can reach the SDK.
        m_AccountService = IApollo.Instance.GetAccountService();
        // 初始化账号服务
        Plugins.Msdk.AccountInitInfo accountInitInfo = new Plugins.Msdk.AccountInitInfo(0x00ffffff, 5000);
        m_AccountService.Initialize(accountInitInfo);

        // 设置登录回调
        m_AccountService.LoginEvent += AccountLoginCallback;

        // The Sns service carries both the relation-query replies and the share results that are
        // subscribed below.
        m_SnsService = IApollo.Instance.GetService(ApolloServiceType.E_Service_Sns) as IApolloSnsService;

        // 查询个人信息的回调
        m_QueryMyInfo = (ApolloRelation relation) =>
        {
            // 查询个人信息的回调
            QueryInfoCallback(QueryType.MY_INFO, relation);
        };

        // Every relation event is reported as a MY_INFO reply, whatever query caused it, because
        // the lambda always passes QueryType.MY_INFO.
        m_SnsService.onRelationEvent += m_QueryMyInfo;

        // 分享回调
        m_ShareEvent = new OnApolloShareEvenHandle(ShareEventCallback);
        m_SnsService.onShareEvent += m_ShareEvent;

        // 分享
        m_ShareLogic = new ApolloShareLogic(m_SnsService);

        // Kept for the update and install calls that are forwarded from Lua.
        m_ChannelUtils = channelUtils;

        // Loads the throttling counters from PlayerPrefs, so that IsCanLogin applies them from the
        // first Login of this run.
        GetLoginTimesData();

        // The location callback is subscribed here. GetLocationInfo only starts a request, and its
        // result arrives through this event.
        m_LbsService = IApollo.Instance.GetService(ApolloServiceType.E_Service_LBS) as IApolloLbsService;

        m_LocationEvent = new OnLocationGotNotifyHandle(LocationEventCallback);
        m_LbsService.onLocationGotEvent += m_LocationEvent;

        // Sends the jump-update flags from channel data to Lua once at startup. InitializeRestart
        // sends the same event again later.
        if (luaService != null)
        {
            JumpUpdateData jumpUpdateData = new JumpUpdateData();
            jumpUpdateData.eventID = "jump_update_data";
            jumpUpdateData.jumpUpdateApp = m_ApolloBaseData.jumpUpdateApp;
            jumpUpdateData.jumpUpdatePatch = m_ApolloBaseData.jumpUpdatePatch;
            luaService.ChannelEvent(jumpUpdateData);
        }

        //添加QuickLogin
        IApolloQuickLoginService apolloQuickLogin = IApollo.Instance.GetService(ApolloServiceType.E_Service_QuickLogin) as IApolloQuickLoginService;
        // Wake-up links are delivered through ApolloWakeUpNotify.
        apolloQuickLogin.SetQuickLoginNotify(ApolloWakeUpNotify);
    }

    /// <summary>
    /// Handles the SDK account login result. Success stores the account, then either continues to
    /// the gateway or asks Lua for the real-name popup. A user cancel sends "login_cancelled", and
    /// any other result sends "show_login".
    /// </summary>
    public void AccountLoginCallback(ApolloResult result, ApolloAccountInfo accountInfo)
    {
        LogUtil.Log($"AccountLoginCallback result = {result}");
        if (result == ApolloResult.E_ApolloResult_Succ)
        {
            // "get_authorization" reaches Lua before the account info is stored and before any
            // gateway connect.
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "get_authorization";
            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }
            m_LoginPlatform = accountInfo.Platform;
            m_LoginInfo = new ApolloLoginInfo();
            m_LoginInfo.AccountInfo = accountInfo;
            // The PlayerPrefs key is the account's OpenId. The default 0 means the real-name popup
            // has not yet been shown for this account on this device.
            m_ShowRealNamePop = PlayerPrefs.GetInt(accountInfo.OpenId, 0);
            LogUtil.Log($"AccountLoginCallback  OpenId = {accountInfo.OpenId}, Uin = {accountInfo.Uin}, ShowRealNamePop = {m_ShowRealNamePop}");
            //检查是否弹实名浮窗
            if (m_ShowRealNamePop != 0 || m_LoginPlatform == ApolloPlatform.E_Platform_Guest)
            {
                // Guests, and accounts whose flag is already set, go straight to the gateway
                // connect.
                this.InitializeConnector();
            }
            else
            {
                // Nothing connects on this path, so the gateway connect needs a separate
                // InitializeConnector call after Lua has shown the popup.
                ApolloEventData realNamePopEvent = new ApolloEventData();
                realNamePopEvent.eventID = "show_real_name_pop";
                if (m_LuaService != null)
                {
                    m_LuaService.ChannelEvent(realNamePopEvent);
                }
            }
        }
        else if (result == ApolloResult.E_ApolloResult_Error_UserCancled)
        {
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "login_cancelled";
            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }
        }
        else
        {
            // Every result other than success and user cancel, errors included, sends Lua back to
            // the login screen.
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "show_login";
            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }
        }
    }

    /// <summary>
    /// Starts a login without a platform choice from the user. It returns early while Initialize
    /// has not set up the account service.
    /// </summary>
    public void AutoLogin()
    {
        LogUtil.Log("AutoLogin begin");
        if (m_AccountService == null)
        {
            LogUtil.Log("AutoLogin error: m_AccountService is invalid");
            return;
        }

        // A login type stored in ChannelUtils takes priority over the SDK's own auto-login.
        if (ChannelUtils.s_LoginType != null)
        {
            // Login applies throttling and platform mapping. The SDK auto-login below skips
            // IsCanLogin.
            this.Login(ChannelUtils.s_LoginType);
        }
        else
        {
            // The SDK reports the outcome through AccountLoginCallback, like an explicit login.
            m_AccountService.Login(ApolloPlatform.E_Platform_AutoLogin);
        }
    }  

    /// <summary>
    /// Opens a new gateway connection for the current m_LoginPlatform. The server is chosen by
    /// environment and may be resolved through HttpDNS, and the outcome arrives in LoginCallback.
    /// </summary>
    public void InitializeConnector()
    {
        // A flag still at 0 means the popup path was taken, or this is a guest's first login.
        // Setting it makes the next login for this OpenId skip the popup.
        if (m_ShowRealNamePop == 0)
        {
            // The flag is stored per OpenId, so the real-name popup appears once per account on
            // this device.
            PlayerPrefs.SetInt(m_LoginInfo.AccountInfo.OpenId, 1);
            // Read back only for the log line that follows.
            int showRealNamePop = PlayerPrefs.GetInt(m_LoginInfo.AccountInfo.OpenId, 0);
            LogUtil.Log($"InitializeConnector  OpenId = {m_LoginInfo.AccountInfo.OpenId}, ShowRealNamePop = {showRealNamePop}");
        }

        string tConndServerDomain;
        int tConndServerPort;
        // TEST, DEV and PRE_RELEASE each use their own domain and port from channel data. Any
        // other environment uses the production pair.
        switch(EnvManager.Get().GetEnv())
        {
            case EnvManager.EnvType.TEST:
                tConndServerDomain = m_ApolloBaseData.tConndServerTestDomain;
                tConndServerPort = m_ApolloBaseData.tConndServerTestPort;
                break;
            case EnvManager.EnvType.DEV:
                tConndServerDomain = m_ApolloBaseData.tConndServerDevDomain;
                tConndServerPort = m_ApolloBaseData.tConndServerDevPort;
                break;
            case EnvManager.EnvType.PRE_RELEASE:
                tConndServerDomain = m_ApolloBaseData.tConndServerPreReleaseDomain;
                tConndServerPort = m_ApolloBaseData.tConndServerPreReleasePort;
                break;
            default:
                tConndServerDomain = m_ApolloBaseData.tConndServerDomain;
                tConndServerPort = m_ApolloBaseData.tConndServerPort;
                break;
        }

        // An HttpDNS address replaces the domain when one is returned. Otherwise the configured
        // domain is used, and the port is appended in either case.
        string ip = DNSService.GetHttpDnsIP(tConndServerDomain);
        if (!System.String.IsNullOrEmpty(ip))
        {
            tConndServerDomain = ip;
        }

        // For example, a resolved host d and port 8000 give the address "d:8000".
        tConndServerDomain = tConndServerDomain + ":" + tConndServerPort;
        Debug.Log("t-cond server:" + tConndServerDomain);
        // The connector is recreated on every call, and LoginCallback is attached as a one-shot
        // handler that it detaches on entry.
        m_Connector = IApollo.Instance.CreateApolloConnection(m_LoginPlatform, tConndServerDomain, false);
        // LoginCallback removes this handler when it runs, so each connect attempt gets exactly
        // one result callback.
        m_ConnectEventHandler = new ConnectEventHandler(LoginCallback);
        m_Connector.ConnectEvent += m_ConnectEventHandler;
        m_Connector.SetProtocolVersion(10, 10);
        m_Connector.SetSecurityInfo(ApolloEncryptMethod.E_EM_DEFAULT, ApolloKeyMaking.E_KM_FIXED_KEY, string.Empty);
        // The same zone route (1, 1) is passed to every WriteData in this class.
        m_Connector.SetRouteInfo(new ApolloZoneRouteInfo(1, 1));
        // The outcome is reported through ConnectEvent, which is why the handler is attached above
        // before Connect is called.
        m_Connector.Connect();
    }

    /// <summary>
    /// Each packet is a UTF-8 JSON envelope. A nonzero RetCode ends handling with a "login_error"
    /// event, whatever the Cmd.
    /// </summary>
    public void RecieveConnectorDataHandler()
    {
        byte[] receiveBytes;
        // Fills receiveBytes from the connector. The buffer is then decoded as UTF-8 text.
        m_Connector.ReadData(out receiveBytes);

        string strReceiveData = System.Text.Encoding.GetEncoding("utf-8").GetString(receiveBytes);
        // The text is first parsed as the common envelope to read RetCode, RetMsg and Cmd. Each
        // Cmd handler below parses the same string again into its own message type.
        RevTConndData revData = JsonUtility.FromJson<RevTConndData>(strReceiveData);
        if (revData.RetCode != 0)
        {
            Debug.Log("t-cond recieve data error code:" + revData.RetCode);
            LogUtil.Log2File("t-cond recieve data error code:" + revData.RetCode);

            if (m_LuaService != null)
            {
                ApolloLoginErrorData eventData = new ApolloLoginErrorData();
                eventData.eventID = "login_error";
                // For example, RetMsg "busy" with RetCode 5 becomes the error text "busy(5)".
                eventData.errorMsg = revData.RetMsg + "(" + revData.RetCode + ")";
                m_LuaService.ChannelEvent(eventData);               
            }

            return;
        }

        // Cmd values not listed here are ignored without any event.
        switch (revData.Cmd)
        {
            case "gserver_tconnd_login":
                LogUtil.Log2File("gserver_tconnd_login");

                // Login data is stored before the timers start, so the first refresh and hello
                // already carry the new uin and app id.
                SetLoginData(strReceiveData);
                // Both timers start only after a gateway login. Until then they stay at 0, so
                // RefreshSkey and SayHelloToTConnd do nothing.
                m_NextRefreshSkeyTime = Time.time + REFRESH_SKEY_PERIOD;
                m_NextTConndHelloTime = Time.time + TConnd_HELLO_PERIOD;
                break;
            case "authsvr_get_skey_peroid":
                SetRefreshedSkey(strReceiveData);
                break;
            case "authsvr_check_version":
                HandleVersionData(strReceiveData);
                break;
            // A hello reply only confirms that the link is alive. Nothing is stored.
            case "authsvr_tconnd_hello":
                Debug.Log("recieve hello from Tconnd");
                break;
        }
    }

    /// <summary>
    /// Parses the gateway login reply. It stores uin, skey, app id and webview channel, applies
    /// server overrides, sends "login_success" to Lua and initializes NSDK with a JSON login
    /// record.
    /// </summary>
    void SetLoginData(string strReceiveData)
    {
        LogUtil.Log2File("SetLoginData");

        RevTConndLoginData revLoginData = JsonUtility.FromJson<RevTConndLoginData>(strReceiveData);
        Debug.Log("recieve login data from Tconnd");

        // The payload sits under MsgBody.body_gserver_tconnd_login, which matches the Cmd that
        // routed the packet here.
        RevTConndLoginContent loginContent = revLoginData.MsgBody.body_gserver_tconnd_login;

        //Skey信息json
        HallLoginData loginData = new HallLoginData();
        loginData.app_id = loginContent.GameAppID;
        loginData.uin = loginContent.Uin;
        loginData.skey = loginContent.SKey;
        // The OpenId comes from the stored account info, not from the reply, so m_LoginInfo must
        // already be set.
        loginData.msdk_openid = m_LoginInfo.AccountInfo.OpenId;

        LogUtil.Log2File("recieve login data from Tconnd appID:" + loginContent.GameAppID + " uin:" + loginContent.Uin + "webview type:" + loginContent.WebViewType);

        // Stored for the skey refresh, the hello messages, OpenUrl tickets and GetUin and GetSkey.
        m_Uin = loginContent.Uin;
        m_Skey = loginContent.SKey;
        m_GameAppID = loginContent.GameAppID;
        m_WebviewChannel = loginContent.WebViewType;

        // Server parameters are reset first, and only non-empty Domain and DyedStr values from the
        // reply override them.
        EnvManager.Get().ResetServerPara();
        if (loginContent.Domain != null && loginContent.Domain != string.Empty)
        {
            EnvManager.Get().m_ServerDomain = loginContent.Domain;
        }

        if (loginContent.DyedStr != null && loginContent.DyedStr != string.Empty)
        {
            EnvManager.Get().m_ServerDyedStr = loginContent.DyedStr;
        }      

        //发消息给LUA
        ApolloLoginData eventData = new ApolloLoginData();
        // Lua receives uin and app id from the reply. loginType is set by the platform switch
        // below.
        eventData.eventID = "login_success";
        eventData.uin = loginData.uin;
        eventData.appID = loginData.app_id;

        // Guest and other platforms leave msdk_appid unset, while Lua receives "guest" or an empty
        // login type.
        switch (m_LoginPlatform)
        {
            case ApolloPlatform.E_Platform_QQ:
                eventData.loginType = "qq";
                loginData.msdk_appid = m_ApolloBaseData.qqAppid;
                break;
            case ApolloPlatform.E_Platform_WX:
            case ApolloPlatform.E_Platform_WX_GameJump:
                eventData.loginType = "wechat";
                loginData.msdk_appid = m_ApolloBaseData.wechatAppid;
                break;
            case ApolloPlatform.E_Platform_Guest:
                eventData.loginType = "guest";
                break;
            default:
                eventData.loginType = string.Empty;
                break;
        }

        // Lua hears of the login before NSDK is initialized with the login record serialized as
        // JSON.
        if (m_LuaService != null)
        {
            //发送给大厅
            m_LuaService.ChannelEvent(eventData);  
        }

        //初始化nsdk
        NSDKService.Get().InitAdapterAfterLogin(JsonUtility.ToJson(loginData));
    }

    /// <summary>
    /// Only the skey is updated from the refresh reply. m_Uin and m_GameAppID keep the values from
    /// the login reply.
    /// </summary>
    void SetRefreshedSkey(string strReceiveData)
    {
        // The payload sits under MsgBody.body_authsvr_get_skey_peroid.
        RevTConndRefreshSkeyData revRefreshSkeyData = JsonUtility.FromJson<RevTConndRefreshSkeyData>(strReceiveData);
        Debug.Log("recieve refresh skey data from Tconnd");

        RevTConndRefreshSkeyContent refreshSkeyContent = revRefreshSkeyData.MsgBody.body_authsvr_get_skey_peroid;

        //Skey信息json
        HallLoginData loginData = new HallLoginData();
        // The record has the same HallLoginData shape as at login, but app id, uin and skey come
        // from this refresh reply.
        loginData.app_id = refreshSkeyContent.GameAppID;
        loginData.uin = refreshSkeyContent.Uin;
        loginData.skey = refreshSkeyContent.SKey;
        loginData.msdk_openid = m_LoginInfo.AccountInfo.OpenId;

        // msdk_appid follows the same platform mapping as SetLoginData, and guest and other
        // platforms leave it unset.
        switch (m_LoginPlatform)
        {
            case ApolloPlatform.E_Platform_QQ:
                loginData.msdk_appid = m_ApolloBaseData.qqAppid;
                break;
            case ApolloPlatform.E_Platform_WX:
            case ApolloPlatform.E_Platform_WX_GameJump:
                loginData.msdk_appid = m_ApolloBaseData.wechatAppid;
                break;
            default:
                break;
        }

        m_Skey = refreshSkeyContent.SKey;

        LogUtil.Log2File("recieve refresh skey data from Tconnd appID:" + refreshSkeyContent.GameAppID + " uin" + refreshSkeyContent.Uin);

        // The record is passed to NSDK as UTF-8 JSON bytes together with its length.
        byte[] byteArray = System.Text.Encoding.GetEncoding("utf-8").GetBytes(JsonUtility.ToJson(loginData));
        int retcode = NSDKService.SetLoginInfo(byteArray, byteArray.Length);
        // A nonzero return code is only logged. m_Skey has already been replaced by then.
        if (retcode != 0)
        {
            Debug.Log("set nsdk login failed");
        }
    }

    /// <summary>
    /// Handles the gateway's version-check reply, whose payload sits under
    /// MsgBody.body_check_version.
    /// </summary>
    private void HandleVersionData(string strReceiveData)
    {
        RevTConndCheckVersionData revVersionData = JsonUtility.FromJson<RevTConndCheckVersionData>(strReceiveData);
        Debug.Log("recieve check version data from Tconnd");

        RevTConndCheckVersionContent versionContent = revVersionData.MsgBody.body_check_version;
        LogUtil.Log2File("recieve version data from Tconnd flag:" + versionContent.Flag + " msg" + versionContent.Msg + " url:" + versionContent.Url);

        // Flag 0 and flag 1 both continue the gateway login. Flags 1 and 2 also report an update:
        // 1 is optional, and 2 is forced and returns to the login screen. Other flags do nothing.
        if (versionContent.Flag == 0 || versionContent.Flag == 1)
        {
            // For flag 1, "login_connect" and the gateway login are sent before
            // "update_app_optional" reaches Lua.
            LoginConnect();
        }

        if (versionContent.Flag == 1 || versionContent.Flag == 2)
        {
            // For example, flag 2 sends "show_login" first and then "update_app_force" carrying
            // the message and URL from the reply.
            ApolloUpdateData updateData = new ApolloUpdateData();
            updateData.msg = versionContent.Msg;
            updateData.url = versionContent.Url;
            if (versionContent.Flag == 1)
            {
                updateData.eventID = "update_app_optional";
            }
            else
            {
                //强制更新时回到登录界面
                ApolloEventData eventData = new ApolloEventData();
                updateData.eventID = "update_app_force";
                eventData.eventID = "show_login";
                if (m_LuaService != null)
                {
                    m_LuaService.ChannelEvent(eventData);
                }
            }
            

            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(updateData);
            }
        }
    }

    /// <summary>
    /// Sends "show_login" and then "no_login_software" with the given type, both only when Lua is
    /// present.
    /// </summary>
    private void SendNoLoginSoftware(string noLoginType)
    {
        ApolloEventData eventData = new ApolloEventData();
        eventData.eventID = "show_login";
        ApolloNoLoginSoftwareData noLoginSoftData = new ApolloNoLoginSoftwareData();
        noLoginSoftData.eventID = "no_login_software";
        noLoginSoftData.noLoginType = noLoginType;

        if (m_LuaService != null)
        {
            m_LuaService.ChannelEvent(eventData);
            m_LuaService.ChannelEvent(noLoginSoftData);
        }
    }

    /// <summary>
    /// 登录
    /// </summary>
    /// <param name="platform">登录平台</param>
    public void Login(string platform)
    {
        // Returns silently, with no event, until Initialize has set up the account service.
        if (m_AccountService == null)
        {
            return;
        }

        string loginErrorEvent = "cant_login";
        // Throttling is checked before the platform string is mapped, so a throttled call reports
        // "cant_login" even for an unknown platform.
        bool bIsCanLogin = IsCanLogin();

        // When throttled, "show_login" is sent before "cant_login".
        if (bIsCanLogin)
        {
            // Maps "qq", "wechat" and "guest" to SDK platforms and stores the choice in
            // m_LoginPlatform.
            switch (platform)
            {
                case "qq":
                    m_LoginPlatform = ApolloPlatform.E_Platform_QQ;
                    break;
                case "wechat":
                    {
                        bool isInstallWX = m_AccountService.IsPlatformInstalled(ApolloPlatform.E_Platform_WX);
                        // When WeChat is not installed, the game-jump platform is used instead.
                        m_LoginPlatform = isInstallWX ? ApolloPlatform.E_Platform_WX : ApolloPlatform.E_Platform_WX_GameJump;
                    }                    
                    break;
                case "guest":
                    m_LoginPlatform = ApolloPlatform.E_Platform_Guest;
                    break;
                // An unknown platform string returns silently, with no event sent to Lua.
                default:
                    return;
            }
            // The SDK result arrives in AccountLoginCallback.
            m_AccountService.Login(m_LoginPlatform);
        }
        else
        {
            ApolloEventData eventData = new ApolloEventData();
            // For example, with 4 failures and the last attempt 8 seconds ago, Lua gets
            // "show_login" and then "cant_login".
            eventData.eventID = loginErrorEvent;
            ApolloEventData eventDataLogin = new ApolloEventData();
            eventDataLogin.eventID = "show_login";

            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventDataLogin);
                m_LuaService.ChannelEvent(eventData);
            }
        }
    }

    /// <summary>
    /// 是否安装微信
    /// </summary>
    /// <returns></returns>
    public bool IsInstallWeChat()
    {
        // Reports false while the account service is missing.
        if (m_AccountService == null)
        {
            return false;
        }
        else
        {
            return m_AccountService.IsPlatformInstalled(ApolloPlatform.E_Platform_WX);
        }
    }

    /// <summary>
    /// A WX_GameJump or unknown platform gives an empty string, and Login returns on that without
    /// signing in.
    /// </summary>
    public void LoginRetry()
    {
        string platform = string.Empty;
        switch (m_LoginPlatform)
        {
            case ApolloPlatform.E_Platform_WX:
                platform = "wechat";
                break;
            case ApolloPlatform.E_Platform_QQ:
                platform = "qq";
                break;
            case ApolloPlatform.E_Platform_Guest:
                platform = "guest";
                break;
            default:
                break;
        }
        // A retry goes through Login, so it is throttled like any other attempt.
        Login(platform);
    }

    /// <summary>
    /// Signs out of the SDK, tears down the gateway connection, resets the wake-up platform, shuts
    /// down the NSDK hall and tells Lua the game-center type is "other".
    /// </summary>
    public void Logout()
    {
        if (m_AccountService != null)
        {
            // Skipped while the account service is missing. The connector teardown below still
            // runs.
            m_AccountService.Logout();
        }
        if (m_Connector != null)
        {
            // Disconnects before destroying. Nulling the field makes RefreshSkey and
            // SayHelloToTConnd skip their sends afterwards.
            m_Connector.Disconnect();
            IApollo.Instance.DestroyApolloConnector(m_Connector);
            m_Connector = null;
        }

        m_WakeupPlatform = ApolloPlatform.E_Platform_NULL;

        //退出大厅
        NSDKService.FinalHallAdapter();
        NSDKService.SetLoginOutState();

        if (m_LuaService != null)
        {
            ApolloWakeUpGameCenterData gameCenterData = new ApolloWakeUpGameCenterData();
            // Lua is told "other" even when the stored game-center type is kept because the step
            // is 2.
            gameCenterData.loginCenterType = "other";
            gameCenterData.eventID = "login_game_center";

            LogUtil.Log2File("Logout login_game_center text " + gameCenterData.loginCenterType);
            m_LuaService.ChannelEvent(gameCenterData);
        }

        // The game-center type is kept only when a wake-up was followed by DoSwitchUser (step 2).
        // Any other logout resets it to "other", and the step always returns to 0.
        if (m_IsClearLoginGameCenterTypeStep != 2)
        {
            m_LoginGameCenterType = "other";
        }
        m_IsClearLoginGameCenterTypeStep = 0;
    }

    /// <summary>
    /// 登录回调  --无界SDK
    /// </summary>
    /// <param name="loginResult"></param>
    /// <param name="loginInfo"></param>
    public void LoginCallback(ApolloResult loginResult, ApolloLoginInfo loginInfo)
    {
        // Handles the connector's connect result.
        LogUtil.Log2File("connector connected:" + loginResult);

        //先移除之前的Event

        m_Connector.ConnectEvent -= m_ConnectEventHandler;

        // On success the order is: receive handler, pay service, new m_LoginInfo, then the gateway
        // login. The login reply can only be handled once the receive handler is attached.
        if (loginResult == ApolloResult.E_ApolloResult_Succ)
        {
            // The previous receive handler is detached before a new one is added, so repeated
            // successful connects deliver each packet once.
            if (m_ReceiveDataHandler != null)
            {
                m_Connector.RecvedDataEvent -= m_ReceiveDataHandler;
            }

            m_ReceiveDataHandler = new RecvedDataHandler(RecieveConnectorDataHandler);
            m_Connector.RecvedDataEvent += m_ReceiveDataHandler;

            Debug.Log("Login Success!");
            // The pay service has to exist before any Pay call. InitializePayService is a no-op
            // after the first time.
            InitializePayService();
            // Replaces the account-login info with what the connector reports. Every OpenId used
            // from here on comes from it.
            m_LoginInfo = loginInfo;

            // Gives the DNS service the OpenId of this login.
            DNSService.WGSetDnsOpenId(m_LoginInfo.AccountInfo.OpenId);

            // Sends the gateway login. The reply reaches RecieveConnectorDataHandler through the
            // handler attached above.
            LoginConnect();

            // A successful connect resets the failure count in memory. It is saved to PlayerPrefs
            // only on Destroy.
            RefreshLoginTimesData(true);

            // GVoice starts only when channel data sets gvoiceEnable to 1.
            if (m_ApolloBaseData.gvoiceEnable == 1)
            {
                GVoiceService.Get().Initialize(m_AppName, m_LoginInfo.AccountInfo.OpenId);
            }

            //泰捷上报
            Tp2Entry entry = Tp2Entry.ENTRY_ID_OTHERS;
            // Only QQ and WX have their own report entry. WX_GameJump, guest and other platforms
            // report as ENTRY_ID_OTHERS.
            switch (m_LoginPlatform)
            {
                case ApolloPlatform.E_Platform_QQ:
                    entry = Tp2Entry.ENTRY_ID_QZONE;
                    break;
                case ApolloPlatform.E_Platform_WX:
                    entry = Tp2Entry.ENTRY_ID_MM;
                    break;
            }
            SDKService.Tp2UserLogin(entry, 0, m_LoginInfo.AccountInfo.OpenId, string.Empty);
        }
        else
        {
            // The failure path logs out first and then sends "show_login", before the
            // result-specific handling below.
            Debug.Log("Login Failed!");
            // Logout also destroys the connector, so a retry has to go through InitializeConnector
            // again.
            this.Logout();
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "show_login";
            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }

            // Route errors and user cancels do not count toward throttling, and a room queue shows
            // the queue dialog instead. Every other failure adds to the failure count.
            switch (loginResult)
            {
                case ApolloResult.E_ApolloResult_Pwr_GetRoute_Err:
                case ApolloResult.E_ApolloResult_Error_UserCancled:
                    break;
                case ApolloResult.E_ApolloResult_Connrct_RoomInQueue:
                    {
                        ApolloEventData stayInQueueEvent = new ApolloEventData();               
                        stayInQueueEvent.eventID = "show_stay_in_queue";
                        if (m_LuaService != null)
                        {
                            m_LuaService.ChannelEvent(stayInQueueEvent);
                        }
                    }             
                    break;
                default:
                    RefreshLoginTimesData(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Builds and sends the "authsvr_check_version" request, whose reply is handled by
    /// HandleVersionData.
    /// </summary>
    public void CheckVersion()
    {
        SendTConndCheckVersionData sendVersionData = new SendTConndCheckVersionData();
        SendTConndCheckVersionMsgBody checkVersionBody = new SendTConndCheckVersionMsgBody();
        SendTConndCheckVersionContent checkVersionContent = new SendTConndCheckVersionContent();
        // Uses the same AppID mapping as LoginConnect. A platform outside the listed cases leaves
        // AppID unset.
        switch (m_LoginPlatform)
        {
            case ApolloPlatform.E_Platform_QQ:
                checkVersionContent.AppID = m_ApolloBaseData.qqAppid;
                break;
            case ApolloPlatform.E_Platform_WX:
            case ApolloPlatform.E_Platform_WX_GameJump:
                checkVersionContent.AppID = m_ApolloBaseData.wechatAppid;
                break;
            case ApolloPlatform.E_Platform_Guest:
                checkVersionContent.AppID = "G_" + m_ApolloBaseData.qqAppid;
                break;
        }
        // ClientType 101 is also sent in the login and hello messages.
        checkVersionContent.ClientType = 101;
        // The current version sent is the application's version string from Unity.
        checkVersionContent.CurrVersion = Application.version;

        sendVersionData.Cmd = "authsvr_check_version";
        sendVersionData.Version = m_ApolloBaseData.tConndversion;
        // The BackString marks the request, like "get_access_token" for login and "refresh_skey"
        // for refresh.
        sendVersionData.BackString = "check_version";
        checkVersionBody.body_check_version = checkVersionContent;
        sendVersionData.MsgBody = checkVersionBody;

        string strCheckVersionData = JsonUtility.ToJson(sendVersionData);
        byte[] byteArray = System.Text.Encoding.GetEncoding("utf-8").GetBytes(strCheckVersionData);
        // Needs m_Connector, so this must run after InitializeConnector has created it.
        m_Connector.WriteData(byteArray, byteArray.Length, new ApolloZoneRouteInfo(1, 1));
    }

    /// <summary>
    /// Tconnd登录
    /// </summary>
    public void LoginConnect()
    {
        //发消息给Lua
        ApolloEventData eventData = new ApolloEventData();
        // Lua is told about the connect step before any check, so it sees "login_connect" even
        // when nothing is then sent.
        eventData.eventID = "login_connect";
        if (m_LuaService != null)
        {
            m_LuaService.ChannelEvent(eventData);
        }

        // "login_connect" is sent to Lua even when no login info exists yet. In that case nothing
        // goes to the gateway.
        if (m_LoginInfo == null)
        {
            return;
        }

        //连接Tconnd
        SendTConndLoginData connectData = new SendTConndLoginData();
        SendTConndLoginMsgBody loginBody = new SendTConndLoginMsgBody();
        SendTConndLoginContent loginContent = new SendTConndLoginContent();
        // The access token's Value is read directly, so the account info must hold an access
        // token.
        loginContent.AccessToken = m_LoginInfo.AccountInfo.GetToken(ApolloTokenType.E_TokenType_Access).Value;
        loginContent.Pf = m_LoginInfo.AccountInfo.Pf;
        loginContent.PfKey = m_LoginInfo.AccountInfo.PfKey;
        // The pay token is optional; when it is absent PayToken is left unset.
        if (m_LoginInfo.AccountInfo.GetToken(ApolloTokenType.E_TokenType_PayToken) != null)
        {
            // GetToken is called again to read the value that was checked above.
            loginContent.PayToken = m_LoginInfo.AccountInfo.GetToken(ApolloTokenType.E_TokenType_PayToken).Value;
        }
        // OpenID and ClientType 101 are sent for every platform.
        loginContent.OpenID = m_LoginInfo.AccountInfo.OpenId;
        loginContent.ClientType = 101; 

        switch (m_LoginPlatform)
        {
            case ApolloPlatform.E_Platform_QQ:
                loginContent.AppID = m_ApolloBaseData.qqAppid;
                // Account types are 4099 for QQ, 4098 for WeChat and 8193 for guest. The same
                // values are used in SayHelloToTConnd and GetLoginType, so keep all three in step.
                loginContent.AccountType = 4099;
                break;
            case ApolloPlatform.E_Platform_WX:
            case ApolloPlatform.E_Platform_WX_GameJump:
                loginContent.AppID = m_ApolloBaseData.wechatAppid;
                loginContent.AccountType = 4098;
                break;
            case ApolloPlatform.E_Platform_Guest:
                // A guest login reuses the QQ app id with a "G_" prefix.
                loginContent.AppID = "G_" + m_ApolloBaseData.qqAppid;
                loginContent.AccountType = 8193;
                break;
        }

        // LaunchSource comes from the last wake-up: 1 for the WeChat game center, 2 for the QQ
        // game center, 0 otherwise.
        switch (m_LoginGameCenterType)
        {
            case "WXGameCenter":
                loginContent.LaunchSource = 1;
                break;
            case "QQGameCenter":
                loginContent.LaunchSource = 2;
                break;
            default:
                loginContent.LaunchSource = 0;
                break;
        }
        LogUtil.Log($"LoginConnect m_WakeupPlatform = {m_WakeupPlatform} LaunchSource = {loginContent.LaunchSource}");

        // The reply comes back with Cmd "gserver_tconnd_login" and is routed to SetLoginData.
        connectData.Cmd = "gserver_tconnd_login";
        connectData.Version = m_ApolloBaseData.tConndversion;
        connectData.BackString = "get_access_token";
        loginBody.body_gserver_tconnd_login = loginContent;
        connectData.MsgBody = loginBody;

        // The request is serialized by JsonUtility, encoded as UTF-8 and written with its byte
        // length.
        string strConnectData = JsonUtility.ToJson(connectData);
        byte[] byteArray = System.Text.Encoding.GetEncoding("utf-8").GetBytes(strConnectData);
        m_Connector.WriteData(byteArray, byteArray.Length, new ApolloZoneRouteInfo(1, 1));
    }

    /// <summary>
    /// 查询自己的个人信息
    /// </summary>
    public void QueryPersonalInfo(QueryType queryType)
    {
        // Returns silently while the Sns service is missing.
        if (m_SnsService == null)
        {
            return;
        }

        switch (queryType)
        {
            case QueryType.MY_INFO:
                // The reply arrives through onRelationEvent and is forwarded to QueryInfoCallback
                // as MY_INFO.
                m_SnsService.QueryMyInfo(m_LoginPlatform);
                break;
            case QueryType.FRIENDS_INFO:
                break;
            case QueryType.NEIGHBORHOOD:
                break;
        }
    }

    /// <summary>
    /// 查询个人信息的回调
    /// </summary>
    /// <param name="queryType">查询类型</param>
    /// <param name="relation"></param>
    public void QueryInfoCallback(QueryType queryType, ApolloRelation relation)
    {
        // Wraps the relation's person list in an event for Lua.
        ApolloPersonData eventData = new ApolloPersonData();

        switch (queryType)
        {
            // Only MY_INFO names an event ("self_info"). The other query types leave eventID
            // unset.
            case QueryType.MY_INFO:
                eventData.eventID = "self_info";
                break;
            case QueryType.FRIENDS_INFO:
                break;
            case QueryType.NEIGHBORHOOD:
                break;
        }

        // The person list is passed as it is, and Lua keeps its own copy.
        eventData.personList = relation.Persons;
        //数据保存自己维护    
        if (m_LuaService != null)
        {
            m_LuaService.ChannelEvent(eventData);
        }
    }

    /// <summary>
    /// 打开浏览器
    /// </summary>
    /// <param name="url"></param>
    public void OpenUrl(string url, bool addTicket = false, string extraData = "", string orientation = "auto")
    {
        // Channel 1 comes from the gateway login reply. Before that reply, or for any other value,
        // the MSDK browser is used.
        switch (m_WebviewChannel)
        {
            // Opens the URL in the NSDK browser, which receives the ticket flag, extra data and
            // orientation unchanged.
            case 1:  // nsdk浏览器
                QGameHallService.OpenUrl(url, addTicket, extraData, orientation);
                break;
            default: //msdk浏览器           
                    // The MSDK browser path builds the final URL here and then opens it through
                    // the common service.
                    IApolloCommonService apolloCommon = IApollo.Instance.GetService(ApolloServiceType.E_Service_Common) as IApolloCommonService;

                    APOLLO_SCREENDIR screenDir = APOLLO_SCREENDIR.E_ORIENT_AUTO;
                    // For example, "landscape" gives E_ORIENT_LANDSCAPE, and any other string,
                    // including "auto", gives E_ORIENT_AUTO.
                    switch (orientation)
                    {
                        case "portrait":
                            screenDir = APOLLO_SCREENDIR.E_ORIENT_PORTRAIT;
                            break;
                        case "landscape":
                            screenDir = APOLLO_SCREENDIR.E_ORIENT_LANDSCAPE;
                            break;
                        default:
                            screenDir = APOLLO_SCREENDIR.E_ORIENT_AUTO;
                            break;
                    }

                    // For example, url "u" with ticket, uin 7, skey "k" and extraData "a=1"
                    // becomes "u?uin=7&skey=k&a=1". Without the ticket it becomes "u?a=1".
                    if (addTicket)
                    {
                        // The ticket query starts the URL's query string. extraData is joined with
                        // "&" after the ticket and with "?" when there is no ticket.
                        url = url + "?uin=" + m_Uin + "&skey=" + m_Skey;
                    }

                    if (!string.IsNullOrEmpty(extraData))
                    {
                        if (addTicket)
                        {
                            url += "&";
                        }
                        else
                        {
                            url += "?";
                        }

                        url += extraData;
                    }

                    // The URL is opened as built. No separator is checked or added beyond the ones
                    // above.
                    apolloCommon.OpenUrl(url, screenDir);

                    break;
        }
    }

    /// <summary>
    /// 支付相关
    /// </summary>

    public void InitializePayService()
    {
        //需要判断一下，否则后续登录会创建多个m_PayService的PayEvent Callback
        if (m_PayService == null)
        {
            // This block runs only while m_PayService is null, so the environment, offer id and
            // PayEvent subscription are set up once.
            m_PayService = IApollo.Instance.GetService(ApolloServiceType.E_Service_Pay) as IApolloPayService;
            RegisterInfo registerInfo = new RegisterInfo();
            // TEST uses the test pay environment. PRE_RELEASE and every other environment use
            // payEnvironment.
            switch(EnvManager.Get().GetEnv())
            {
                case EnvManager.EnvType.TEST:
                    registerInfo.environment = m_ApolloBaseData.payTestEnvironment;
                    break;
                case EnvManager.EnvType.PRE_RELEASE:
                    registerInfo.environment = m_ApolloBaseData.payEnvironment;
                    break;
                default:
                    registerInfo.environment = m_ApolloBaseData.payEnvironment;
                    break;
            }
            LogUtil.Log2File("InitializePayService.env:" + registerInfo.environment);
            // The offer id comes from androidOfferID in channel data. Pay and PayQQVIP use the
            // same value.
            registerInfo.offerId = m_ApolloBaseData.androidOfferID;
            registerInfo.enableLog = 1;
            m_PayService.Initialize(registerInfo);
            // PayEventCallback is subscribed once, because this whole block is skipped on later
            // calls.
            m_PayService.PayEvent += PayEventCallback;
            // Starts with no purchase in progress.
            m_RequestPayType = RequestPayType.PAY_NULL;
        }
    }

    /// <summary>
    /// 使用米大师支付游戏币
    /// </summary>
    public void Pay(string saveValue, byte valueChangeable, string zoneID, string productId = "")
    {
        // Starts a coin purchase through m_PayService, which must already exist.
        // InitializePayService creates it after a successful connect.
        PayInfo payInfo = new PayInfo();
        payInfo.offerId = m_ApolloBaseData.androidOfferID;
        payInfo.valueChangeable = valueChangeable;
        payInfo.saveValue = saveValue;
        payInfo.zoneId = zoneID;
        // Set before the SDK call, so that PayEventCallback labels the result "coin".
        m_RequestPayType = RequestPayType.PAY_COIN;
        m_PayService.Pay(payInfo);
    }

    public void PayQQVIP(bool isSVIP)
    {
        // A monthly QQ membership purchase. isSVIP picks the service code, name, icon, remark and
        // pay type.
        Pay4MonthInfo payInfo = new Pay4MonthInfo();
        payInfo.offerId = m_ApolloBaseData.androidOfferID;
        payInfo.valueChangeable = 1;
        payInfo.saveValue = string.Empty;
        // Uses zone "1", with no preset amount and a changeable value.
        payInfo.zoneId = "1";
        if (isSVIP)
        {
            payInfo.serviceCode = "CJCLUBT";
            payInfo.serviceName = "QQ超级会员";
            // The icon is looked up by name as a drawable resource id.
            payInfo.coinIcon = ApolloAndroidResTools.GetResID("svip_icon", "drawable");
            payInfo.remark = "mvip.y.in.qspdk_555";
            m_RequestPayType = RequestPayType.PAY_QQ_SVIP;
        }
        else
        {
            payInfo.serviceCode = "LTMCLUB";
            payInfo.serviceName = "QQ会员";
            payInfo.coinIcon = ApolloAndroidResTools.GetResID("vip_icon", "drawable");
            payInfo.remark = "mvip.y.in.qspdk_555";
            m_RequestPayType = RequestPayType.PAY_QQ_VIP;
        }

        payInfo.serviceType = APO_PAY_MONTH_TYPE.APO_PAY_MONTH_TYPE_MONTH;
        payInfo.autoPay = 0;
        payInfo.isShowListOtherNum = 1;
        // As with Pay, the result comes back through PayEventCallback, labeled by the type set
        // above.
        m_PayService.Pay(payInfo);
    }

    /// <summary>
    /// Turns an SDK pay response into a "midas_pay_result" event for Lua.
    /// </summary>
    public void PayEventCallback(ApolloBufferBase payResponseInfo)
    {
        //保留请求充值时的支付id
        RequestPayType oldRequestPayType = m_RequestPayType;

        // The buffer is cast directly to ApolloPayResponseInfo.
        ApolloPayResponseInfo responseInfo = (ApolloPayResponseInfo)payResponseInfo;
        ApolloPayResponseData eventData = new ApolloPayResponseData();
        eventData.eventID = "midas_pay_result";
        // PAY_NULL leaves payType unset, for example when a callback arrives while no purchase is
        // recorded.
        switch (oldRequestPayType)
        {
            case RequestPayType.PAY_NULL:
                break;
            case RequestPayType.PAY_COIN:
                eventData.payType = "coin";
                break;
            case RequestPayType.PAY_QQ_VIP:
                eventData.payType = "qq_vip";
                break;
            case RequestPayType.PAY_QQ_SVIP:
                eventData.payType = "qq_svip";
                break;
        }

        Debug.Log("pay oldRequestPayType:" + oldRequestPayType);

        // When a relogin is needed, Lua gets only "login_needed_pop" and no pay result, and the
        // request type is not reset.
        if (responseInfo.needRelogin == 1)
        {
            ApolloEventData needReloginEvent = new ApolloEventData();
            needReloginEvent.eventID = "login_needed_pop";
            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(needReloginEvent);
            }
            Debug.Log("pay need relogin,result=" + responseInfo.result);
            return;
        }

        // realSaveNum is cast to int before it is passed to Lua.
        eventData.realSaveNum = (int)responseInfo.realSaveNum;
        // A result outside the five listed cases leaves payResult unset, but the event is still
        // sent.
        switch (responseInfo.result)
        {
            case APO_PAY_RESULT.APO_PAY_RESULT_FAILED:
                Debug.Log("pay error");
                eventData.payResult = "error";
                break;
            case APO_PAY_RESULT.APO_PAY_RESULT_SUCC:
                Debug.Log("pay success");
                eventData.payResult = "success";
                break;
            case APO_PAY_RESULT.APO_PAY_RESULT_CANCEL:
                Debug.Log("pay cancel");
                eventData.payResult = "cancel";
                break;
            case APO_PAY_RESULT.APO_PAY_RESULT_PARAM_ERROR:
                Debug.Log("pay param error");
                eventData.payResult = "param error";
                break;
            case APO_PAY_RESULT.APO_PAY_RESULT_FRIEND_OK:
                Debug.Log("pay friend success");
                eventData.payResult = "friend success";
                break;
        }

        Debug.Log("pay real value:" + responseInfo.realSaveNum);
        Debug.Log("pay channel:" + responseInfo.payChannel);
        Debug.Log("pay status:" + responseInfo.status);
        Debug.Log("pay provide status:" + responseInfo.provideStatus);

        //reset退回默认状态
        m_RequestPayType = RequestPayType.PAY_NULL;

        // By this point the request type has been reset, so a later callback without a new request
        // reports no payType.
        if (m_LuaService != null)
        {
            m_LuaService.ChannelEvent(eventData);
        }
    }

    /// <summary>
    /// 分享
    /// </summary>
    /// <param name="appName"></param>
    /// <param name="type"></param>
    /// <param name="title"></param>
    /// <param name="desc"></param>
    /// <param name="url"></param>
    /// <param name="platform"></param>
    public void Share(string appName, string type, string title, string desc, string url, string platform, string messageExt = "")
    {
        // If the target app is missing and Lua is present, only "no_login_software" is sent and
        // nothing is shared.
        bool isNoLoginSoftware = (platform.Equals("qq") && !m_AccountService.IsPlatformInstalled(ApolloPlatform.E_Platform_QQ))
            || (platform.Equals("wechat") && !m_AccountService.IsPlatformInstalled(ApolloPlatform.E_Platform_WX));
        // The install check covers only "qq" and "wechat". Any other platform string goes straight
        // to sharing.
        if (isNoLoginSoftware && m_LuaService != null)
        {
            ApolloNoLoginSoftwareData noLoginSoftData = new ApolloNoLoginSoftwareData();
            noLoginSoftData.eventID = "no_login_software";
            noLoginSoftData.noLoginType = platform;
            m_LuaService.ChannelEvent(noLoginSoftData);

            return;
        }

        Debug.LogFormat("ApolloService.Share appName:{0} type:{1}", appName, type);
        // "start_share_backgroud" reaches Lua before the share starts. The share result arrives
        // later through ShareEventCallback.
        if (null != m_ShareLogic)
        {
            //发消息给Lua
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "start_share_backgroud";

            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }

            // ApolloShareLogic takes platform before title and desc, which is not this method's
            // parameter order.
            m_ShareLogic.Share(appName, type, platform, title, desc, url, messageExt);
        }
    }

    /// <summary>
    /// The platform argument is used only for the install check. The image itself is shared on
    /// m_LoginPlatform.
    /// </summary>
    public void ShareImage(bool isSession, string platform, Rect rect = default(Rect))
    {
        bool isNoLoginSoftware =  (platform.Equals("qq") && !m_AccountService.IsPlatformInstalled(ApolloPlatform.E_Platform_QQ))
            || (platform.Equals("wechat") && !m_AccountService.IsPlatformInstalled(ApolloPlatform.E_Platform_WX));
        if (isNoLoginSoftware && m_LuaService != null)
        {
            ApolloNoLoginSoftwareData noLoginSoftData = new ApolloNoLoginSoftwareData();
            noLoginSoftData.eventID = "no_login_software";
            noLoginSoftData.noLoginType = platform;
            m_LuaService.ChannelEvent(noLoginSoftData);

            return;
        }

        // Logs the login platform that the share uses, not the platform argument.
        Debug.LogFormat("ApolloService.Share ShareImage: platform = {0} isSession = {1} rect = {2}", m_LoginPlatform, isSession, rect);
        if (null != m_ShareLogic)
        {
            //发消息给Lua
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "start_share_backgroud";

            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }

            m_ShareLogic.ShareImage(m_LoginPlatform, isSession, rect);
        }
    }

    /// <summary>
    /// 公告
    /// </summary>
    /// <param name="sceneID"></param>
    public void ShowNotice(string sceneID)
    {
        // Fetches notices for a scene through the notice service.
        INotice notice = IApollo.Instance.GetService(ApolloServiceType.E_Service_Notice) as INotice;
        ApolloNoticeInfo noticeInfo = new ApolloNoticeInfo();
        // noticeInfo is filled by reference with the notices for this scene.
        notice.GetNoticeData(APOLLO_NOTICETYPE.APOLLO_NOTICE_MID, sceneID, ref noticeInfo);

        // Only scene "1" is reported to Lua. Any notice there marks the server as off, with 0
        // notices meaning it is on.
        if (sceneID.Equals(NOTICE_BEFORE_LOGIN_ID))
        {
            ApolloNoticeBeforeLoginData eventData = new ApolloNoticeBeforeLoginData();
            eventData.eventID = "get_notice_before_login";
            // For example, two notices give noticeCount 2, offServer true and both MsgContent
            // strings in noticeList.
            eventData.noticeCount = noticeInfo.DataList.Count;
            if (noticeInfo.DataList.Count > 0)
            {
                eventData.offServer = true;
                for (int i = 0; i < noticeInfo.DataList.Count; i++)
                {
                    eventData.noticeList.Add(noticeInfo.DataList[i].MsgContent);
                }
            }
            else
            {
                eventData.offServer = false;
            }

            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }
        }
    }

    /// <summary>
    /// Loads the throttling state from PlayerPrefs. Initialize calls it once.
    /// </summary>
    private void GetLoginTimesData()
    {
        // The same TimeUtil.NowSeconds(false) clock is used for storing and comparing, so the
        // differences in IsCanLogin are in seconds.
        double nowTimes = TimeUtil.Get().NowSeconds(false);
        string lastLoginTime = PlayerPrefs.GetString("lastLoginTime", string.Empty);
        // On first run the last attempt counts as now, so the time-based tiers start from startup.
        if (string.IsNullOrEmpty(lastLoginTime))
        {
            m_LoginTimesData.lastLoginTime = nowTimes;
        }
        else
        {
            // The value is parsed from the string that SetLoginTimesData stores with ToString. A
            // value that cannot be parsed throws here.
            m_LoginTimesData.lastLoginTime = double.Parse(lastLoginTime);
        }
        
        // With no stored count, it starts at 0 and login is allowed.
        m_LoginTimesData.loginFailedTimes = PlayerPrefs.GetInt("loginFailedTimes", 0);
    }

    /// <summary>
    /// Every connect result updates the timestamp. A success resets the failure count to 0, and a
    /// failure adds one to it.
    /// </summary>
    private void RefreshLoginTimesData(bool loginSuccess)
    {
        // Stamped on every call, success or failure, so the wait in IsCanLogin counts from the
        // last connect result.
        m_LoginTimesData.lastLoginTime = TimeUtil.Get().NowSeconds(false);
        if (loginSuccess)
        {
            m_LoginTimesData.loginFailedTimes = 0;
        }
        else
        {
            m_LoginTimesData.loginFailedTimes++;
        }
    }

    /// <summary>
    /// The counters are written to PlayerPrefs only here, which Destroy calls. Until then, changes
    /// live only in memory.
    /// </summary>
    private void SetLoginTimesData()
    {
        // The double is stored as its ToString text and parsed back by GetLoginTimesData.
        PlayerPrefs.SetString("lastLoginTime", m_LoginTimesData.lastLoginTime.ToString());
        PlayerPrefs.SetInt("loginFailedTimes", m_LoginTimesData.loginFailedTimes);
    }

    /// <summary>
    /// Login throttling has three tiers. Under 3 consecutive failures, login is always allowed.
    /// From 3 to 5 failures, more than 10 seconds must have passed since the last attempt. From 6
    /// failures on, more than 300 seconds must have passed. For example, with 4 failures and an
    /// attempt 8 seconds ago, login is refused.
    /// </summary>
    private bool IsCanLogin()
    {
        // Reads the same clock that RefreshLoginTimesData writes.
        double nowTimes = TimeUtil.Get().NowSeconds(false);
        if (m_LoginTimesData.loginFailedTimes < 3)
        {
            return true;
        }
        else if (m_LoginTimesData.loginFailedTimes < 6)
        {
            // The comparison is strict, so exactly 10 seconds after the last attempt login is
            // still refused.
            if ((nowTimes - m_LoginTimesData.lastLoginTime) > 10.0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            // For example, 7 failures and a last attempt 301 seconds ago allow login. After 300
            // seconds exactly it is still refused.
            if ((nowTimes - m_LoginTimesData.lastLoginTime) > 300.0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Unsubscribes the Sns and LBS callbacks, tears down the connector, clears the pay event and
    /// saves the throttling counters.
    /// </summary>
    public void Destroy()
    {
        // Removes the exact delegate instances that Initialize stored, so the SDK stops calling
        // into this object.
        m_SnsService.onRelationEvent -= this.m_QueryMyInfo;
        m_SnsService.onShareEvent -= this.m_ShareEvent;
        m_LbsService.onLocationGotEvent -= m_LocationEvent;

        // The receive handler is removed only when both the handler and the connector are set. The
        // connector is then disconnected and destroyed.
        if (m_ReceiveDataHandler != null && m_Connector != null)
        {
            m_Connector.RecvedDataEvent -= m_ReceiveDataHandler;
            m_ReceiveDataHandler = null;
            m_Connector.Disconnect();
            IApollo.Instance.DestroyApolloConnector(m_Connector);
            m_Connector = null;
        }

        if (m_PayService != null)
        {
            // The pay service field itself is kept. Only its event is cleared.
            m_PayService.ClearPayEvent();
        }

        // Persists the login throttling counters for the next launch.
        SetLoginTimesData();
    }

    /// <summary>
    /// Forwards a share result to Lua as "channel_share_result".
    /// </summary>
    public void ShareEventCallback(ApolloShareResult result)
    {
        if (result != null)
        {
            Debug.LogFormat("[slk] share callback platform: {0}, result: {1}", result.platform, result.result);
        }
        else
        {
            Debug.Log("[slk] share result is null");
        }

        ApolloShareEventData eventData = new ApolloShareEventData();
        // A null result is reported as the integer value of E_ApolloResult_Error.
        eventData.result = result != null ? (int)result.result : (int)ApolloResult.E_ApolloResult_Error;
        eventData.eventID = "channel_share_result";
        if (m_LuaService != null)
        {
            m_LuaService.ChannelEvent(eventData);
        }
    }

    /// <summary>
    /// Sends a skey-refresh request when its timer has passed.
    /// </summary>
    public void RefreshSkey()
    {
        // The call does nothing before the first login (time still 0) and before the 1800-second
        // period has elapsed. The next time is set before the send, so a missing connector still
        // waits a full period.
        if (Time.time < m_NextRefreshSkeyTime || m_NextRefreshSkeyTime <= 0)
            return;

        m_NextRefreshSkeyTime = Time.time + REFRESH_SKEY_PERIOD;

        Debug.Log("refresh skey time");
        if (m_Connector != null)
        {
            Debug.Log("refresh skey");

            SendTConndRefreshSkeyData refreshSkeyData = new SendTConndRefreshSkeyData();
            SendTConndRefreshSkeyMsgBody loginBody = new SendTConndRefreshSkeyMsgBody();
            SendTConndRefreshSkeyContent loginContent = new SendTConndRefreshSkeyContent();
            // Sends the stored uin and app id with the OpenId. The reply updates m_Skey through
            // SetRefreshedSkey.
            loginContent.OpenID = m_LoginInfo.AccountInfo.OpenId;
            loginContent.Uin = m_Uin;
            loginContent.GameAppID = m_GameAppID;

            // The reply comes back under the same Cmd and is routed to SetRefreshedSkey.
            refreshSkeyData.Cmd = "authsvr_get_skey_peroid";
            refreshSkeyData.Version = m_ApolloBaseData.tConndversion;
            refreshSkeyData.BackString = "refresh_skey";
            loginBody.body_authsvr_get_skey_peroid = loginContent;
            refreshSkeyData.MsgBody = loginBody;

            string strConnectData = JsonUtility.ToJson(refreshSkeyData);
            byte[] byteArray = System.Text.Encoding.GetEncoding("utf-8").GetBytes(strConnectData);
            m_Connector.WriteData(byteArray, byteArray.Length, new ApolloZoneRouteInfo(1, 1));
        }
    }

    /// <summary>
    /// Sends a keep-alive hello to the gateway when its timer has passed.
    /// </summary>
    public void SayHelloToTConnd()
    {
        // Gated the same way as RefreshSkey, but with the 120-second hello period.
        if (Time.time < m_NextTConndHelloTime || m_NextTConndHelloTime <= 0)
            return;

        m_NextTConndHelloTime = Time.time + TConnd_HELLO_PERIOD;

        Debug.Log("hello to TConnd");
        if (m_Connector != null)
        {
            Debug.Log("hello tconnd");

            SendTConndHelloData helloData = new SendTConndHelloData();
            SendTConndHelloMsgBody loginBody = new SendTConndHelloMsgBody();
            SendTConndHelloContent loginContent = new SendTConndHelloContent();
            // ClientType, AppID and AccountType follow the same values as LoginConnect.
            loginContent.ClientType = 101;

            switch (m_LoginPlatform)
            {
                case ApolloPlatform.E_Platform_QQ:
                    loginContent.AppID = m_ApolloBaseData.qqAppid;
                    loginContent.AccountType = 4099;
                    break;
                case ApolloPlatform.E_Platform_WX:
                case ApolloPlatform.E_Platform_WX_GameJump:
                    loginContent.AppID = m_ApolloBaseData.wechatAppid;
                    loginContent.AccountType = 4098;
                    break;
                case ApolloPlatform.E_Platform_Guest:
                    loginContent.AppID = "G_" + m_ApolloBaseData.qqAppid;
                    loginContent.AccountType = 8193;
                    break;
            }
            loginContent.OpenID = m_LoginInfo.AccountInfo.OpenId;
            loginContent.Uin = m_Uin;

            // The reply is only logged by RecieveConnectorDataHandler.
            helloData.Cmd = "authsvr_tconnd_hello";
            helloData.Version = m_ApolloBaseData.tConndversion;
            helloData.BackString = "tconnd_hello";
            loginBody.authsvr_tconnd_hello = loginContent;
            helloData.MsgBody = loginBody;

            string strConnectData = JsonUtility.ToJson(helloData);
            byte[] byteArray = System.Text.Encoding.GetEncoding("utf-8").GetBytes(strConnectData);
            m_Connector.WriteData(byteArray, byteArray.Length, new ApolloZoneRouteInfo(1, 1));
        }
    }

    /// <summary>
    /// Returns the account type code for the login platform, the same values the gateway messages
    /// use.
    /// </summary>
    public int GetLoginType()
    {
        // Stays -1 for any platform other than QQ, WX, WX_GameJump and guest.
        int loginType = -1;
        switch (m_LoginPlatform)
        {
            case ApolloPlatform.E_Platform_QQ:
                loginType = 4099;
                break;
            case ApolloPlatform.E_Platform_WX:
            case ApolloPlatform.E_Platform_WX_GameJump:
                loginType = 4098;
                break;
            case ApolloPlatform.E_Platform_Guest:
                loginType = 8193;
                break;
        }
        return loginType;
    }

    /// <summary>
    /// Collects OpenId, both app ids and the account type for statistics.
    /// </summary>
    public LoginStatisticInfo GetLoginStatisticInfo()
    {
        LoginStatisticInfo loginStatisticInfo = new LoginStatisticInfo();
        // Fields stay at their defaults when login info or channel data is missing. loginPlatform
        // always comes from GetLoginType.
        if (m_LoginInfo != null)
        {
            loginStatisticInfo.openID = m_LoginInfo.AccountInfo.OpenId;
        }

        if (m_ApolloBaseData != null)
        {
            loginStatisticInfo.qqAppID = m_ApolloBaseData.qqAppid;
            loginStatisticInfo.wechatAppID = m_ApolloBaseData.wechatAppid;
        }

        loginStatisticInfo.loginPlatform = GetLoginType();

        return loginStatisticInfo;
    }

    public void UpdateApp()
    {
        // Forwards the request to ChannelUtils, and does nothing while it is missing.
        if (m_ChannelUtils != null)
        {
            m_ChannelUtils.StartApolloUpdateApp();
        }
    }

    public void SetUserUpdate(bool userUpdate)
    {
        // Forwards the user's update choice to ChannelUtils, and does nothing while it is missing.
        if (m_ChannelUtils != null)
        {
            m_ChannelUtils.SetUserUpdate(userUpdate);
        }
    }

    public void AppInstall()
    {
        // Forwards the install request to ChannelUtils, and does nothing while it is missing.
        if (m_ChannelUtils != null)
        {
            m_ChannelUtils.AppInstall();
        }
    }

    /// <summary>
    /// Starts a location request. The result arrives in LocationEventCallback.
    /// </summary>
    public void GetLocationInfo()
    {
        if (m_LbsService != null)
        {
            Debug.Log("get location info start");
            m_LbsService.GetLocationInfo();
        }
    }

    /// <summary>
    /// Forwards a location result to Lua as "location_info".
    /// </summary>
    public void LocationEventCallback(ApolloLocation location) 
    {
        Debug.Log("get location info end");
        ApolloLocationResponseData eventData = new ApolloLocationResponseData();
        eventData.eventID = "location_info";
        // Result and description are always sent. Longitude and latitude are filled only on
        // success.
        eventData.result = (int)location.Result;
        eventData.desc = location.Desc;
        if (location.Result == ApolloResult.E_ApolloResult_Succ)
        {
            eventData.longitude = location.Longitude;
            eventData.latitude = location.Latitude;
            LogUtil.Log2File("[lbs] Location callback success.Desc:" + location.Desc + " Longitude:"
                                    + location.Longitude + " Latitude: " + location.Latitude);
        }
        else
        {
            LogUtil.Log2File("[lbs] Location callback fail.Desc:" + location.Desc + " Result:" + location.Result);
        }

        if(m_LuaService != null)
        {
            m_LuaService.ChannelEvent(eventData);
        }
    }

    /// <summary>
    /// Reconnects the existing connector only while the hello timer is set and not yet overdue,
    /// that is, within one hello period of the last hello.
    /// </summary>
    public void TryReconnectTconnd()
    {
        Debug.Log("try reconnct tconnd");

        //不超过失联时间的2分之1就可以重连
        if (m_NextTConndHelloTime <= 0 || m_NextTConndHelloTime < Time.time)
            return;

        if(m_Connector != null)
        {
            // Reuses the existing connector instead of creating a new one through
            // InitializeConnector.
            m_Connector.Connect();
        }
    }

    /// <summary>
    /// Returns 0 until a gateway login reply sets the uin.
    /// </summary>
    public ulong GetUin()
    {
        return m_Uin;
    }

    /// <summary>
    /// Returns the skey from the latest login or refresh reply.
    /// </summary>
    public string GetSkey()
    {
        return m_Skey;
    }

    /// <summary>
    /// Re-sends the jump-update event from Initialize. It needs m_ApolloBaseData to have been
    /// loaded.
    /// </summary>
    public void InitializeRestart()
    {
        if (m_LuaService != null)
        {
            JumpUpdateData jumpUpdateData = new JumpUpdateData();
            jumpUpdateData.eventID = "jump_update_data";
            jumpUpdateData.jumpUpdateApp = m_ApolloBaseData.jumpUpdateApp;
            jumpUpdateData.jumpUpdatePatch = m_ApolloBaseData.jumpUpdatePatch;
            m_LuaService.ChannelEvent(jumpUpdateData);
        }
    }

    /// <summary>
    /// Receives app-wake links from the quick-login service. Platform maps to "qq" or "wechat", and
    /// any unknown platform falls back to "qq". A PowerNull state asks Lua to switch user, and
    /// NotLogin tells Lua which platform to auto-login with. The message extension and extension
    /// pairs are then scanned for friend-room, recall and game-center markers, each checked
    /// independently.
    /// </summary>
    public void ApolloWakeUpNotify(ApolloWakeupInfo wakeupInfo)
    {
        LogUtil.Log2File("apollo wake up notify");
        // A null notification returns at once, before any state changes.
        if (wakeupInfo == null)
        {
            return;
        }
        // Stored before any event is sent, so that DoSwitchUser and Logout see this wake-up's
        // platform.
        m_WakeupPlatform = wakeupInfo.Platform;
        LogUtil.Log2File("apollo wake up state=" + wakeupInfo.state + ",openid=" + wakeupInfo.OpenId + ",platform=" + wakeupInfo.Platform + ",messageExt=" + wakeupInfo.MessageExt);

        string platform = string.Empty;
        // QQ and QQ_GameJump map to "qq", WX and WX_GameJump map to "wechat", and anything else
        // maps to "qq".
        switch (m_WakeupPlatform)
        {
            case ApolloPlatform.E_Platform_QQ:
            case ApolloPlatform.E_Platform_QQ_GameJump:
                platform = "qq";
                break;
            case ApolloPlatform.E_Platform_WX:
            case ApolloPlatform.E_Platform_WX_GameJump:
                platform = "wechat";
                break; 
            default:
                platform = "qq";
                break;
        }

        // The two state branches exclude each other. The link scan below runs for every state.
        if (wakeupInfo.state == ApolloWakeState.E_Wake_PowerNull)
        {
            //需要做切换用户请求
            ApolloEventData switchUserRequestEvent = new ApolloEventData();
            switchUserRequestEvent.eventID = "switch_user_request";
            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(switchUserRequestEvent);
            }
        }
        else if (wakeupInfo.state == ApolloWakeState.E_Wake_NotLogin && !string.IsNullOrEmpty(platform))
        {
            ApolloLoginPlatformData eventData = new ApolloLoginPlatformData();
            // Lua receives the platform to auto-login with, such as "wechat" after a WeChat link.
            eventData.eventID = "set_auto_login_platform";
            eventData.platform = platform;
            if (m_LuaService != null)
            {
                m_LuaService.ChannelEvent(eventData);
            }
        }

        //回流
        if (m_LuaService != null && wakeupInfo != null)
        {
            // Each marker is looked for first in MessageExt and only then in the extension pairs,
            // and each one sends its own event.
            string friendRoomText = string.Empty;
            string recallText = string.Empty;
            string gameCenterType = string.Empty;

            // A MessageExt that contains "FriendRoom" means the extension pairs are not searched
            // for the room.
            if (!string.IsNullOrEmpty(wakeupInfo.MessageExt) && wakeupInfo.MessageExt.Contains("FriendRoom"))
            {
                // The room password is the second '_'-separated field, so "FriendRoom_abc_x" gives
                // "abc". With fewer than two fields no friend-room event is sent.
                string[] messageExt = wakeupInfo.MessageExt.Split('_');
                if (messageExt.Length >= 2)
                {
                    friendRoomText = messageExt[1];
                }
            } 
            else if (wakeupInfo.ExtensionInfo != null)
            {
                List<ApolloKVPair> listExtensionInfo = wakeupInfo.ExtensionInfo;
                foreach (ApolloKVPair kv in listExtensionInfo)
                {
                    // The ExtensionInfo list is used only when MessageExt is empty or lacks the
                    // marker. Only the first "gamedata" entry that contains it is used.
                    if (kv.Key == "gamedata" && kv.Value.Contains("FriendRoom"))
                    {
                        string[] text = kv.Value.Split('_');
                        if (text.Length >= 2)
                        {
                            friendRoomText = text[1];
                        }
                        break;
                    }
                }
            }

            // An empty password, from a marker with no second field, sends no friend-room event.
            if (!string.IsNullOrEmpty(friendRoomText))
            {
                ApolloWakeUpFriendRoomData wakeUpInfo = new ApolloWakeUpFriendRoomData();
                wakeUpInfo.eventID = "friendroom";
                wakeUpInfo.password = friendRoomText;
                LogUtil.Log2File("friend room password: " + friendRoomText);
                m_LuaService.ChannelEvent(wakeUpInfo);
            }

            // Unlike the friend room, the whole recall string is passed through unsplit.
            if (!string.IsNullOrEmpty(wakeupInfo.MessageExt) && wakeupInfo.MessageExt.Contains("Recall"))
            {
                // For example, a MessageExt containing "Recall" is sent in full as recallStr.
                recallText = wakeupInfo.MessageExt;
            }
            else if (wakeupInfo.ExtensionInfo != null)
            {
                List<ApolloKVPair> listExtensionInfo = wakeupInfo.ExtensionInfo;
                foreach (ApolloKVPair kv in listExtensionInfo)
                {
                    // Only a "gamedata" pair containing "Recall" counts, and the search stops at
                    // the first match.
                    if (kv.Key == "gamedata" && kv.Value.Contains("Recall"))
                    {
                        recallText = kv.Value;
                        break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(recallText))
            {
                ApolloWakeUpRecallData wakeUpInfo = new ApolloWakeUpRecallData();
                wakeUpInfo.recallStr = recallText;
                wakeUpInfo.eventID = "recallback";
                LogUtil.Log2File("recallback text " + recallText);
                m_LuaService.ChannelEvent(wakeUpInfo);
            }

            // A MessageExt containing "WX_GameCenter" sets the WeChat type, and the QQ launchfrom
            // pair is then not checked.
            if (!string.IsNullOrEmpty(wakeupInfo.MessageExt) && wakeupInfo.MessageExt.Contains("WX_GameCenter"))
            {
                gameCenterType = "WXGameCenter";
                m_LoginGameCenterType = "WXGameCenter";
                // Step 1 means a game-center launch was recorded. DoSwitchUser moves it to 2, and
                // Logout keeps m_LoginGameCenterType only when the step is 2, so the launch source
                // survives the logout that a user switch goes through.
                m_IsClearLoginGameCenterTypeStep = 1;
            }
            else if (wakeupInfo.ExtensionInfo != null)
            {
                List<ApolloKVPair> listExtensionInfo = wakeupInfo.ExtensionInfo;
                foreach (ApolloKVPair kv in listExtensionInfo)
                {
                    // A "launchfrom" pair containing "sq_gamecenter" marks a QQ game-center
                    // launch. Only the first such pair is used.
                    if (kv.Key == "launchfrom" && kv.Value.Contains("sq_gamecenter"))
                    {
                        gameCenterType = "QQGameCenter";
                        m_LoginGameCenterType = "QQGameCenter";
                        m_IsClearLoginGameCenterTypeStep = 1;
                        break;
                    }
                }
            }

            // Lua hears the game-center type only when one was found. LoginConnect reads the
            // stored type later as LaunchSource.
            if (!string.IsNullOrEmpty(gameCenterType))
            {
                ApolloWakeUpGameCenterData gameCenterData = new ApolloWakeUpGameCenterData();
                gameCenterData.loginCenterType = gameCenterType;
                gameCenterData.eventID = "login_game_center";

                LogUtil.Log2File("ApolloWakeUpNotify login_game_center text " + gameCenterType);
                m_LuaService.ChannelEvent(gameCenterData);
            }
        }
    }

    /// <summary>
    /// Sends "goto_login", then tries the SDK's quick user switch, and falls back to Login on the
    /// wake-up platform if the switch fails.
    /// </summary>
    public void DoSwitchUser()
    {
        string platform = string.Empty;
        // Uses the same platform mapping as ApolloWakeUpNotify, so with no known wake-up platform
        // it picks "qq".
        switch (m_WakeupPlatform)
        {
            case ApolloPlatform.E_Platform_QQ:
            case ApolloPlatform.E_Platform_QQ_GameJump:
                platform = "qq";
                break;
            case ApolloPlatform.E_Platform_WX:
            case ApolloPlatform.E_Platform_WX_GameJump:
                platform = "wechat";
                break;
            default:
                platform = "qq";
                break;
        }

        // Only advances from 1 to 2. With no prior game-center wake-up the step stays 0, and
        // Logout will then clear the type.
        if (m_IsClearLoginGameCenterTypeStep == 1)
        {
            m_IsClearLoginGameCenterTypeStep++;
        }

        LogUtil.Log2File("DoSwitchUser m_WakeupPlatform=" + m_WakeupPlatform + ",platform=" + platform);

        //回调到Lua层
        ApolloEventData eventData = new ApolloEventData();
        // Lua is sent to the login screen before either switch path starts.
        eventData.eventID = "goto_login";
        if (m_LuaService != null)
        {
            m_LuaService.ChannelEvent(eventData);
        }

        //尝试用Apollo的无闪切换
        IApolloQuickLoginService apolloQuickLogin = IApollo.Instance.GetService(ApolloServiceType.E_Service_QuickLogin) as IApolloQuickLoginService;
        if (apolloQuickLogin != null)
        {
            // A successful quick switch returns here. Otherwise a normal login is started on the
            // platform from the wake-up, which is "qq" when no platform is known.
            if (apolloQuickLogin.SwitchUser(true))
            {
                return;
            }
        }
        //如果无闪切换拿不到包就调登出去走Login
        Login(platform);
        // Logged after Login returns. Login's own result still arrives later through
        // AccountLoginCallback.
        LogUtil.Log("apollo DoSwitchUser logout");
    }
}
