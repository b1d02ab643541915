// Stand-in for the platform SDK's (Apollo) sign-in: Login answers through LoginEvent with an account
// for the platform asked (open id from the platform, fresh tokens from a login counter); the device
// keeps the signed-in account for AutoLogin until Logout. Also the quick-login (wake-up) service.
using System.Collections.Generic;

namespace Plugins.Msdk
{
    public class AccountInitInfo
    {
        public AccountInitInfo(int permission, int timeout)
        {
        }
    }
}

namespace Apollo
{
    public delegate void AccountLoginHandle(ApolloResult result, ApolloAccountInfo accountInfo);

    public delegate void QuickLoginNotifyHandle(ApolloWakeupInfo wakeupInfo);

    public class ApolloToken
    {
        public ApolloTokenType Type;
        public string Value;
    }

    public class ApolloAccountInfo
    {
        public ApolloPlatform Platform;
        public string OpenId;
        public ulong Uin;
        public string Pf;
        public string PfKey;
        public List<ApolloToken> TokenList = new List<ApolloToken>();

        public ApolloToken GetToken(ApolloTokenType type)
        {
            foreach (ApolloToken token in TokenList)
            {
                if (token.Type == type)
                {
                    return token;
                }
            }
            return null;
        }
    }

    public class ApolloLoginInfo
    {
        public ApolloAccountInfo AccountInfo;
    }

    public class IApolloAccountService
    {
        // The signed-in account outlives an SDK re-initialisation, as the device keeps it.
        static ApolloAccountInfo s_Account;
        static int s_LoginCount;

        public event AccountLoginHandle LoginEvent;

        internal static ApolloAccountInfo Account
        {
            get { return s_Account; }
        }

        public void Initialize(Plugins.Msdk.AccountInitInfo initInfo)
        {
        }

        // The QQ and WeChat apps count as installed.
        public bool IsPlatformInstalled(ApolloPlatform platform)
        {
            return platform == ApolloPlatform.E_Platform_QQ || platform == ApolloPlatform.E_Platform_WX;
        }

        public void Login(ApolloPlatform platform)
        {
            if (platform == ApolloPlatform.E_Platform_AutoLogin)
            {
                if (s_Account == null)
                {
                    Answer(ApolloResult.E_ApolloResult_Error_NotLogin, null);
                    return;
                }
                platform = s_Account.Platform;
            }

            string name = PlatformName(platform);
            if (name == null)
            {
                Answer(ApolloResult.E_ApolloResult_Error, null);
                return;
            }

            s_LoginCount++;
            ApolloAccountInfo account = new ApolloAccountInfo();
            account.Platform = platform;
            account.OpenId = "openid-" + name;
            account.Uin = Hash(account.OpenId);
            account.Pf = name;
            account.PfKey = string.Format("pfkey-{0}-{1}", name, s_LoginCount);
            account.TokenList.Add(new ApolloToken { Type = ApolloTokenType.E_TokenType_Access, Value = string.Format("access-{0}-{1}", name, s_LoginCount) });
            if (name == "qq")
            {
                account.TokenList.Add(new ApolloToken { Type = ApolloTokenType.E_TokenType_PayToken, Value = string.Format("pay-{0}-{1}", name, s_LoginCount) });
            }
            s_Account = account;
            Answer(ApolloResult.E_ApolloResult_Succ, account);
        }

        public void Logout()
        {
            s_Account = null;
        }

        void Answer(ApolloResult result, ApolloAccountInfo account)
        {
            if (LoginEvent != null)
            {
                LoginEvent(result, account);
            }
        }

        // The account a platform signs in with: the game-jump platforms use the same app account.
        internal static string PlatformName(ApolloPlatform platform)
        {
            switch (platform)
            {
                case ApolloPlatform.E_Platform_QQ:
                case ApolloPlatform.E_Platform_QQ_GameJump:
                    return "qq";
                case ApolloPlatform.E_Platform_WX:
                case ApolloPlatform.E_Platform_WX_GameJump:
                    return "wechat";
                case ApolloPlatform.E_Platform_Guest:
                    return "guest";
                default:
                    return null;
            }
        }

        // FNV-1a, used to derive stable numbers (uin, app id, skey) from strings.
        internal static ulong Hash(string text)
        {
            uint hash = 2166136261;
            foreach (char c in text)
            {
                hash = (hash ^ c) * 16777619;
            }
            return hash;
        }
    }

    public class ApolloWakeupInfo
    {
        public ApolloPlatform Platform;
        public ApolloWakeState state;
        public string OpenId;
        public string MessageExt;
        public List<ApolloKVPair> ExtensionInfo;
    }

    public class IApolloQuickLoginService
    {
        public QuickLoginNotifyHandle Notify { get; private set; }

        public void SetQuickLoginNotify(QuickLoginNotifyHandle notify)
        {
            Notify = notify;
        }

        // No other app hands an account over here, so there is never an account to switch to.
        public bool SwitchUser(bool switchToLaunchUser)
        {
            return false;
        }
    }
}
