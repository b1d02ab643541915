/*
 * Serializable data records for login, skey refresh, hello and version-check messages, plus
 * configuration and wake-up event records. Each message nests as Data, then MsgBody, then Content,
 * and the MsgBody field name is the key that holds the content. The Send and Rev classes of one
 * command therefore share that field name. The Rev classes for login, skey refresh and version
 * check add RetCode, SrcFE and RetMsg to the envelope.
 */
using System;
using UnityEngine;
using XLua;

[Serializable]
public class HallLoginData {
    /// <summary>
    /// uin is a ulong like the Uin fields of the login and refresh contents, so values copied
    /// between them are not narrowed.
    /// </summary>
    public int app_id;
    public ulong uin;
    public string skey;
    public string msdk_appid;
    public string msdk_openid;

}
/// <summary>
/// Holds only the envelope fields that the Rev classes share, so any reply's Cmd and return status
/// can be read without knowing its body type.
/// </summary>
[Serializable]
public class RevTConndData
{
    public string Cmd;
    public int RetCode;
    public string RetMsg;
}

[Serializable]
public class SendTConndLoginContent
{
    public int ClientType;
    public int AccountType;
    public string AppID;
    public string OpenID;
    public string AccessToken;
    public string Pf;
    public string PfKey;
    public string PayToken;
    public int LaunchSource;
    public string ClientVersion;
}

[Serializable]
public class SendTConndLoginMsgBody
{
    /// <summary>
    /// With name-based serialization this field's name is the wire key, so renaming it changes the
    /// message format.
    /// </summary>
    public SendTConndLoginContent body_gserver_tconnd_login;
}

[Serializable]
public class SendTConndLoginData
{
    public string Cmd;
    public int Version;
    public string BackString;
    public SendTConndLoginMsgBody MsgBody;
}

[Serializable]
public class RevTConndLoginContent
{
    public int GameAppID;
    public ulong Uin;
    public string SKey;
    public string Domain;
    public string DyedStr;
    /// <summary>
    /// Starts at -1, so a reply that never sets this field stays distinct from an explicit 0.
    /// </summary>
    public int WebViewType = -1;
}

[Serializable]
public class RevTConndLoginMsgBody
{
    public RevTConndLoginContent body_gserver_tconnd_login;
}

[Serializable]
public class RevTConndLoginData
{
    public string Cmd;
    public string BackString;
    public RevTConndLoginMsgBody MsgBody;
    public int RetCode;
    public string SrcFE;
    public string RetMsg;
}

[Serializable]
public class SendTConndRefreshSkeyContent
{
    public string OpenID;
    public ulong Uin;
    public int GameAppID;
}

[Serializable]
public class SendTConndRefreshSkeyMsgBody
{
    /// <summary>
    /// The send and receive bodies both use this exact key, so changing its spelling in one class
    /// breaks the match.
    /// </summary>
    public SendTConndRefreshSkeyContent body_authsvr_get_skey_peroid;
}

[Serializable]
public class SendTConndRefreshSkeyData
{
    public string Cmd;
    public int Version;
    public string BackString;
    public SendTConndRefreshSkeyMsgBody MsgBody;
}
[Serializable]
public class RevTConndRefreshSkeyContent
{
    public int GameAppID;
    public ulong Uin;
    public string SKey;
}

[Serializable]
public class RevTConndRefreshSkeyMsgBody
{
    public RevTConndRefreshSkeyContent body_authsvr_get_skey_peroid;
}

[Serializable]
public class RevTConndRefreshSkeyData
{
    public string Cmd;
    public string BackString;
    public int RetCode;
    public string SrcFE;
    public string RetMsg;
    public RevTConndRefreshSkeyMsgBody MsgBody;
}

[Serializable]
public class SendTConndHelloContent
{
    public int ClientType;
    public int AccountType;
    public string OpenID;
    public string AppID;
    public ulong Uin;
}

[Serializable]
public class SendTConndHelloMsgBody
{
    /// <summary>
    /// Unlike the other bodies, this key has no body_ prefix, so code that builds keys from a
    /// common prefix would not produce it.
    /// </summary>
    public SendTConndHelloContent authsvr_tconnd_hello;
}

[Serializable]
public class SendTConndHelloData
{
    public string Cmd;
    public int Version;
    public string BackString;
    public SendTConndHelloMsgBody MsgBody;
}

[Serializable]
public class SendTConndCheckVersionContent
{
    public int ClientType;
    public string AppID;
    public string CurrVersion;
}

[Serializable]
public class SendTConndCheckVersionMsgBody
{
    public SendTConndCheckVersionContent body_check_version;
}

[Serializable]
public class SendTConndCheckVersionData
{
    public string Cmd;
    public int Version;
    public string BackString;
    public SendTConndCheckVersionMsgBody MsgBody;
}

[Serializable]
public class RevTConndCheckVersionContent
{
    public int Flag;
    public string Msg;
    public string Url;
}

[Serializable]
public class RevTConndCheckVersionMsgBody
{
    public RevTConndCheckVersionContent body_check_version;
}

[Serializable]
public class RevTConndCheckVersionData
{
    public string Cmd;
    public string BackString;
    public RevTConndCheckVersionMsgBody MsgBody;
    public int RetCode;
    public string SrcFE;
    public string RetMsg;
}

[Serializable]
public class ApolloBaseData
{
    public string qqAppid;
    public string wechatAppid;
    public string androidOfferID;
    public string iosOfferID;
    public string payEnvironment;
    public string payTestEnvironment;
    public string tConndServerDomain;
    public int tConndServerPort;
    public string tConndServerPreReleaseDomain;
    public int tConndServerPreReleasePort;
    public string tConndServerDevDomain;
    public int tConndServerDevPort;
    public string tConndServerTestDomain;
    public int tConndServerTestPort;
    public int tConndversion;
    public int gvoiceEnable;
    /// <summary>
    /// Both flags start false, so they are only on when the loaded data sets them.
    /// </summary>
    public bool jumpUpdateApp = false;
    public bool jumpUpdatePatch = false;
}

[Serializable]
public class ApolloUpdateJsonFileData
{
    public string cmd;
    public string m_custom_str;
    public string m_desc;
    /// <summary>
    /// ulong keeps large download sizes from overflowing a 32-bit field.
    /// </summary>
    public ulong m_download_size;
    public string m_download_url;
    public int m_extera_info_status;
    public bool m_is_white_list;
    public string m_new_version;
    public int m_update_stredge;
}

[Serializable]
public class ShareConfig
{
    public string remoteThumbUrl;
    public string localThumbPath;
}

[Serializable]
public class GameServerEntryConfig {
    /// <summary>
    /// The four strings name the same environments as the go domain and port pairs below, which use
    /// the Rlease spelling for the release pair.
    /// </summary>
    public string dev;
    public string test;
    public string preRelease;
    public string release;
    public string goDevDomain;
    public int goDevPort;
    public string goTestDomain;
    public int goTestPort;
    public string goPreReleaseDomain;
    public int goPreReleasePort;
    public string goRleaseDomain;
    public int goRleasePort;
}

/// <summary>
/// The XLua attribute makes the type reachable from Lua, and GenFlag.No means no generated wrapper
/// code is made for it.
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class ApolloWakeUpFriendRoomData : ApolloEventData {
    public string action;
    public string password;
}

[LuaCallCSharp(GenFlag.No)]
public class ApolloWakeUpRecallData : ApolloEventData {
    public string recallStr;
}

[LuaCallCSharp(GenFlag.No)]
public class ApolloWakeUpGameCenterData : ApolloEventData {
    public string loginCenterType;
}
