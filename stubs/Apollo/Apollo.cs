// Stand-in for the platform SDK's (Apollo) entry point: each Initialize starts a fresh set of
// services (handlers of an earlier session are dropped), and the connector it creates answers in
// place of the game's gateway server (see ApolloConnector.cs).
namespace Apollo
{
    public class ApolloInfo
    {
        public ApolloInfo(string qqAppId, string wxAppId, int maxMessageBufferSize, string extra)
        {
        }
    }

    public class IApollo
    {
        public static IApollo Instance { get; } = new IApollo();

        IApolloAccountService m_Account = new IApolloAccountService();
        IApolloReportService m_Report = new IApolloReportService();
        IApolloSnsService m_Sns = new IApolloSnsService();
        IApolloLbsService m_Lbs = new IApolloLbsService();
        IApolloQuickLoginService m_QuickLogin = new IApolloQuickLoginService();
        IApolloCommonService m_Common = new IApolloCommonService();
        IApolloPayService m_Pay = new IApolloPayService();
        INotice m_Notice = new INotice();

        public void Initialize(ApolloInfo info)
        {
            m_Account = new IApolloAccountService();
            m_Report = new IApolloReportService();
            m_Sns = new IApolloSnsService();
            m_Lbs = new IApolloLbsService();
            m_QuickLogin = new IApolloQuickLoginService();
            m_Common = new IApolloCommonService();
            m_Pay = new IApolloPayService();
            m_Notice = new INotice();
        }

        public void SetLogPriority(ApolloLogPriority priority)
        {
        }

        public IApolloAccountService GetAccountService()
        {
            return m_Account;
        }

        public object GetService(ApolloServiceType type)
        {
            switch (type)
            {
                case ApolloServiceType.E_Service_Report:
                    return m_Report;
                case ApolloServiceType.E_Service_Sns:
                    return m_Sns;
                case ApolloServiceType.E_Service_LBS:
                    return m_Lbs;
                case ApolloServiceType.E_Service_QuickLogin:
                    return m_QuickLogin;
                case ApolloServiceType.E_Service_Common:
                    return m_Common;
                case ApolloServiceType.E_Service_Pay:
                    return m_Pay;
                case ApolloServiceType.E_Service_Notice:
                    return m_Notice;
                default:
                    return null;
            }
        }

        public IApolloConnector CreateApolloConnection(ApolloPlatform platform, string url, bool manualUpdate)
        {
            return new IApolloConnector(platform, url);
        }

        public void DestroyApolloConnector(IApolloConnector connector)
        {
            if (connector != null)
            {
                connector.Destroy();
            }
        }
    }

    // There is no crash report server here.
    public class IApolloReportService
    {
        public void EnableExceptionHandler(LogSeverity severity)
        {
        }
    }

    // There is no browser here: the last page asked for is kept.
    public class IApolloCommonService
    {
        public string LastUrl { get; private set; }

        public void OpenUrl(string url, APOLLO_SCREENDIR screenDir)
        {
            LastUrl = url;
        }
    }

    // There are no Android resources here, so every lookup answers 0 (the "not found" id).
    public static class ApolloAndroidResTools
    {
        public static int GetResID(string name, string type)
        {
            return 0;
        }
    }
}
