// Stand-in for the platform SDK's (Apollo) enums and plain value types that the game's account,
// connector, share, pay and notice calls pass around.
namespace Apollo
{
    // QQ and Wechat are other names for E_Platform_QQ and E_Platform_WX (the share code compares
    // with them), so they must keep the same values.
    public enum ApolloPlatform
    {
        E_Platform_NULL = 0,
        E_Platform_WX = 1,
        E_Platform_QQ = 2,
        E_Platform_WX_GameJump = 3,
        E_Platform_QQ_GameJump = 4,
        E_Platform_Guest = 5,
        E_Platform_AutoLogin = 6,
        Wechat = E_Platform_WX,
        QQ = E_Platform_QQ,
    }

    // E_ApolloResult_Error and E_ApolloResult_Error_NotLogin are the stand-in's own failures (bad
    // input, no signed-in account); the game only names the others.
    public enum ApolloResult
    {
        E_ApolloResult_Succ = 0,
        E_ApolloResult_Error = 1,
        E_ApolloResult_Error_NotLogin = 2,
        E_ApolloResult_Error_UserCancled = 3,
        E_ApolloResult_Pwr_GetRoute_Err = 4,
        E_ApolloResult_Connrct_RoomInQueue = 5,
    }

    public enum ApolloServiceType
    {
        E_Service_Report,
        E_Service_Sns,
        E_Service_LBS,
        E_Service_QuickLogin,
        E_Service_Common,
        E_Service_Pay,
        E_Service_Notice,
    }

    public enum ApolloLogPriority
    {
        E_LogInfo,
    }

    public enum LogSeverity
    {
        LogException,
    }

    public enum ApolloTokenType
    {
        E_TokenType_Access,
        E_TokenType_PayToken,
    }

    public enum ApolloEncryptMethod
    {
        E_EM_DEFAULT,
    }

    public enum ApolloKeyMaking
    {
        E_KM_FIXED_KEY,
    }

    public enum ApolloShareScene
    {
        SCENE_QQ_FRIENDS,
        SCENE_QQ_ZONE,
        SCENE_WEIXIN_SESSION,
        SCENE_WEIXIN_TIME_LINE,
    }

    public enum ApolloWakeState
    {
        E_Wake_NotLogin,
        E_Wake_PowerNull,
    }

    public enum APOLLO_SCREENDIR
    {
        E_ORIENT_AUTO,
        E_ORIENT_PORTRAIT,
        E_ORIENT_LANDSCAPE,
    }

    public enum APOLLO_NOTICETYPE
    {
        APOLLO_NOTICE_MID,
    }

    public enum APO_PAY_RESULT
    {
        APO_PAY_RESULT_SUCC = 0,
        APO_PAY_RESULT_FAILED = 1,
        APO_PAY_RESULT_CANCEL = 2,
        APO_PAY_RESULT_PARAM_ERROR = 3,
        APO_PAY_RESULT_FRIEND_OK = 4,
    }

    public enum APO_PAY_MONTH_TYPE
    {
        APO_PAY_MONTH_TYPE_MONTH,
    }

    public class ApolloKVPair
    {
        public string Key;
        public string Value;
    }
}
