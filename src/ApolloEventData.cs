/*
 * Plain payload classes for events, each extending ApolloEventData so every instance carries an
 * eventID next to its own fields. Every subclass carries the xLua LuaCallCSharp attribute, which
 * marks it for Lua access; the base class itself does not carry it.
 */
using System.Collections.Generic;
using Apollo;
using XLua;

public class ApolloEventData
{
    /// <summary>
    /// Inherited by every payload below; no subclass sets it, so whoever builds a payload must fill
    /// it in.
    /// </summary>
    public string eventID;
}

[LuaCallCSharp]
public class ApolloLoginPlatformData : ApolloEventData
{
    public string platform;
}

[LuaCallCSharp]
public class ApolloSwitchUserData : ApolloEventData
{
    public string changeLoginType;
}

[LuaCallCSharp]
public class ApolloPersonData : ApolloEventData
{
    /// <summary>
    /// Initialized here so a new payload starts with an empty list rather than null.
    /// </summary>
    public List<ApolloPerson> personList = new List<ApolloPerson>();
}

[LuaCallCSharp]
public class ApolloLoginData : ApolloEventData
{
    public int appID;
    public ulong uin;
    public string loginType;
}

[LuaCallCSharp]
public class ApolloPlatformData : ApolloEventData
{
    public bool isIOS;
}

[LuaCallCSharp]
public class ApolloLoginErrorData : ApolloEventData
{
    public string errorMsg;
}

[LuaCallCSharp]
public class ApolloPayResponseData : ApolloEventData
{
    public int realSaveNum;
    public string payResult;
    public string payType;
}

[LuaCallCSharp]
public class ApolloNoLoginSoftwareData : ApolloEventData
{
    public string noLoginType;
}

/// <summary>
/// android update data
/// </summary>
[LuaCallCSharp]
public class ApolloUpdateData : ApolloEventData
{
    public string msg;
    public string url;
    public ulong size;
}

/// <summary>
/// android update progress
/// </summary>
[LuaCallCSharp]
public class ApolloUpdateProgressData : ApolloEventData
{
    public double totalSize;
    public double updatedSize;
}

/// <summary>
/// android update error
/// </summary>
[LuaCallCSharp]
public class ApolloUpdateErrorData : ApolloEventData
{
    public int errorCode;
}

/// <summary>
/// location response
/// </summary>
[LuaCallCSharp]
public class ApolloLocationResponseData : ApolloEventData
{
    public int result;
    public double longitude;
    public double latitude;
    public string desc;
}

/// <summary>
/// ios share
/// </summary>
[LuaCallCSharp]
public class ApolloShareEventData : ApolloEventData
{
    public int result;
}

/// <summary>
/// ios notice before login
/// </summary>
[LuaCallCSharp]
public class ApolloNoticeBeforeLoginData : ApolloEventData
{
    public bool offServer;
    public int noticeCount;
    /// <summary>
    /// Starts empty, not null; noticeCount is a separate field and nothing here keeps it equal to
    /// noticeList.Count.
    /// </summary>
    public List<string> noticeList = new List<string>();
}

[LuaCallCSharp]
public class JumpUpdateData : ApolloEventData
{
    /// <summary>
    /// Two independent flags, one for the app and one for the patch; both default to false.
    /// </summary>
    public bool jumpUpdateApp;
    public bool jumpUpdatePatch;
}
