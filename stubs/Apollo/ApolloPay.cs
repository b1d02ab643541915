// Stand-in for the platform SDK's (Apollo) billing: every Pay answers through PayEvent, and the answer
// is unpaid (cancelled) unless a test sets IApolloPayService.Answer, which is internal: only the test
// assembly sees it (stubs/Stubs.csproj), so no script or setting can. A pay without a signed-in account
// asks for a relogin; a pay without an offer id is a parameter error.
namespace Apollo
{
    public delegate void OnApolloPayEventHandle(ApolloBufferBase payResponseInfo);

    public class ApolloBufferBase
    {
    }

    public class RegisterInfo
    {
        public string environment;
        public string offerId;
        public int enableLog;
    }

    public class PayInfo
    {
        public string offerId;
        public byte valueChangeable;
        public string saveValue;
        public string zoneId;
    }

    public class Pay4MonthInfo : PayInfo
    {
        public string serviceCode;
        public string serviceName;
        public int coinIcon;
        public string remark;
        public APO_PAY_MONTH_TYPE serviceType;
        public int autoPay;
        public int isShowListOtherNum;
    }

    public class ApolloPayResponseInfo : ApolloBufferBase
    {
        public APO_PAY_RESULT result;
        public int needRelogin;
        public long realSaveNum;
        public string payChannel;
        public int status;
        public int provideStatus;
    }

    public class IApolloPayService
    {
        // The answer every Pay gives; only a test's own call may set it to a paid result.
        internal static APO_PAY_RESULT Answer = APO_PAY_RESULT.APO_PAY_RESULT_CANCEL;

        public event OnApolloPayEventHandle PayEvent;

        public void Initialize(RegisterInfo info)
        {
        }

        public void Pay(PayInfo payInfo)
        {
            ApolloPayResponseInfo response = new ApolloPayResponseInfo();
            response.payChannel = string.Empty;
            if (IApolloAccountService.Account == null)
            {
                response.needRelogin = 1;
                response.result = APO_PAY_RESULT.APO_PAY_RESULT_FAILED;
            }
            else if (payInfo == null || string.IsNullOrEmpty(payInfo.offerId))
            {
                response.result = APO_PAY_RESULT.APO_PAY_RESULT_PARAM_ERROR;
            }
            else
            {
                response.result = Answer;
            }

            bool paid = response.result == APO_PAY_RESULT.APO_PAY_RESULT_SUCC || response.result == APO_PAY_RESULT.APO_PAY_RESULT_FRIEND_OK;
            long saveNum;
            if (paid && long.TryParse(payInfo.saveValue, out saveNum))
            {
                response.realSaveNum = saveNum;
            }
            response.status = paid ? 0 : -1;
            response.provideStatus = paid ? 0 : -1;

            if (PayEvent != null)
            {
                PayEvent(response);
            }
        }

        public void ClearPayEvent()
        {
            PayEvent = null;
        }
    }
}
