// Stand-in for the platform SDK's (Apollo) connector to the game's gateway server. Nothing goes over
// the network: the connector answers each UTF-8 JSON command itself, checking it against the signed-in
// account, queues the reply for ReadData and raises RecvedDataEvent (within the WriteData call).
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Apollo
{
    public delegate void ConnectEventHandler(ApolloResult result, ApolloLoginInfo loginInfo);

    public delegate void RecvedDataHandler();

    public class ApolloZoneRouteInfo
    {
        public ApolloZoneRouteInfo(int zoneId, int serverId)
        {
        }
    }

    public class IApolloConnector
    {
        const int RET_BAD_REQUEST = 1;
        const int RET_NOT_AUTHORISED = 2;

        readonly ApolloPlatform m_Platform;
        readonly string m_Url;
        readonly Queue<byte[]> m_Replies = new Queue<byte[]>();
        ApolloAccountInfo m_Account;
        bool m_Connected;
        bool m_Destroyed;
        int m_SkeyCount;

        public event ConnectEventHandler ConnectEvent;
        public event RecvedDataHandler RecvedDataEvent;

        internal IApolloConnector(ApolloPlatform platform, string url)
        {
            m_Platform = platform;
            m_Url = url;
        }

        // The replies are plain JSON on one gateway: versions, security and route change nothing.
        public void SetProtocolVersion(int headVersion, int bodyVersion)
        {
        }

        public void SetSecurityInfo(ApolloEncryptMethod method, ApolloKeyMaking keyMaking, string key)
        {
        }

        public void SetRouteInfo(ApolloZoneRouteInfo routeInfo)
        {
        }

        // Connects with the signed-in account of the connector's platform; the address must be
        // "host:port".
        public void Connect()
        {
            if (m_Destroyed)
            {
                return;
            }

            ApolloAccountInfo account = IApolloAccountService.Account;
            ApolloResult result;
            int colon = m_Url == null ? -1 : m_Url.LastIndexOf(':');
            int port;
            if (colon <= 0 || !int.TryParse(m_Url.Substring(colon + 1), out port) || port <= 0 || port > 65535)
            {
                result = ApolloResult.E_ApolloResult_Pwr_GetRoute_Err;
            }
            else if (account == null || account.Platform != m_Platform)
            {
                result = ApolloResult.E_ApolloResult_Error_NotLogin;
            }
            else
            {
                result = ApolloResult.E_ApolloResult_Succ;
            }

            m_Connected = result == ApolloResult.E_ApolloResult_Succ;
            m_Account = m_Connected ? account : null;
            ApolloLoginInfo loginInfo = new ApolloLoginInfo();
            loginInfo.AccountInfo = m_Account;
            if (ConnectEvent != null)
            {
                ConnectEvent(result, loginInfo);
            }
        }

        public void Disconnect()
        {
            m_Connected = false;
            m_Account = null;
            m_Replies.Clear();
        }

        internal void Destroy()
        {
            Disconnect();
            m_Destroyed = true;
            ConnectEvent = null;
            RecvedDataEvent = null;
        }

        public ApolloResult WriteData(byte[] data, int length, ApolloZoneRouteInfo routeInfo)
        {
            if (!m_Connected || data == null || length < 0 || length > data.Length)
            {
                return ApolloResult.E_ApolloResult_Error;
            }

            string reply = Answer(Encoding.UTF8.GetString(data, 0, length));
            m_Replies.Enqueue(Encoding.UTF8.GetBytes(reply));
            if (RecvedDataEvent != null)
            {
                RecvedDataEvent();
            }
            return ApolloResult.E_ApolloResult_Succ;
        }

        public ApolloResult ReadData(out byte[] data)
        {
            if (m_Replies.Count == 0)
            {
                data = new byte[0];
                return ApolloResult.E_ApolloResult_Error;
            }
            data = m_Replies.Dequeue();
            return ApolloResult.E_ApolloResult_Succ;
        }

        // The gateway's answer to one command: {Cmd, BackString, MsgBody, RetCode, SrcFE, RetMsg}.
        string Answer(string request)
        {
            JsonObject message;
            try
            {
                message = JsonNode.Parse(request) as JsonObject;
            }
            catch (JsonException)
            {
                message = null;
            }
            if (message == null)
            {
                return Reply(string.Empty, string.Empty, null, RET_BAD_REQUEST, "bad request");
            }

            string cmd = Text(message, "Cmd");
            string backString = Text(message, "BackString");
            JsonObject body = message["MsgBody"] as JsonObject;
            switch (cmd)
            {
                case "gserver_tconnd_login":
                    {
                        JsonObject content = body == null ? null : body["body_gserver_tconnd_login"] as JsonObject;
                        if (content == null)
                        {
                            return Reply(cmd, backString, null, RET_BAD_REQUEST, "no login body");
                        }
                        ApolloToken token = m_Account.GetToken(ApolloTokenType.E_TokenType_Access);
                        if (Text(content, "OpenID") != m_Account.OpenId || token == null || Text(content, "AccessToken") != token.Value)
                        {
                            return Reply(cmd, backString, null, RET_NOT_AUTHORISED, "invalid token");
                        }
                        ulong uin = UinFor(m_Account.OpenId);
                        JsonObject answer = new JsonObject();
                        answer["GameAppID"] = GameAppIdFor(Text(content, "AppID"));
                        answer["Uin"] = uin;
                        answer["SKey"] = NewSkey(uin);
                        answer["Domain"] = string.Empty;
                        answer["DyedStr"] = string.Empty;
                        answer["WebViewType"] = 0;
                        return Reply(cmd, backString, new JsonObject { ["body_gserver_tconnd_login"] = answer }, 0, string.Empty);
                    }
                case "authsvr_get_skey_peroid":
                    {
                        JsonObject content = body == null ? null : body["body_authsvr_get_skey_peroid"] as JsonObject;
                        if (content == null)
                        {
                            return Reply(cmd, backString, null, RET_BAD_REQUEST, "no refresh body");
                        }
                        ulong uin = UinFor(m_Account.OpenId);
                        if (Text(content, "OpenID") != m_Account.OpenId || Number(content, "Uin") != uin)
                        {
                            return Reply(cmd, backString, null, RET_NOT_AUTHORISED, "session expired");
                        }
                        JsonObject answer = new JsonObject();
                        answer["GameAppID"] = (int)Number(content, "GameAppID");
                        answer["Uin"] = uin;
                        answer["SKey"] = NewSkey(uin);
                        return Reply(cmd, backString, new JsonObject { ["body_authsvr_get_skey_peroid"] = answer }, 0, string.Empty);
                    }
                case "authsvr_check_version":
                    {
                        JsonObject content = body == null ? null : body["body_check_version"] as JsonObject;
                        if (content == null)
                        {
                            return Reply(cmd, backString, null, RET_BAD_REQUEST, "no version body");
                        }
                        // The gateway knows no newer version than the one the client runs.
                        JsonObject answer = new JsonObject();
                        answer["Flag"] = 0;
                        answer["Msg"] = string.Format("version {0} is current", Text(content, "CurrVersion"));
                        answer["Url"] = string.Empty;
                        return Reply(cmd, backString, new JsonObject { ["body_check_version"] = answer }, 0, string.Empty);
                    }
                case "authsvr_tconnd_hello":
                    {
                        JsonObject content = body == null ? null : body["authsvr_tconnd_hello"] as JsonObject;
                        if (content == null)
                        {
                            return Reply(cmd, backString, null, RET_BAD_REQUEST, "no hello body");
                        }
                        if (Text(content, "OpenID") != m_Account.OpenId || Number(content, "Uin") != UinFor(m_Account.OpenId))
                        {
                            return Reply(cmd, backString, null, RET_NOT_AUTHORISED, "session expired");
                        }
                        return Reply(cmd, backString, null, 0, string.Empty);
                    }
                default:
                    return Reply(cmd, backString, null, RET_BAD_REQUEST, "unknown command");
            }
        }

        string Reply(string cmd, string backString, JsonObject body, int retCode, string retMsg)
        {
            JsonObject reply = new JsonObject();
            reply["Cmd"] = cmd;
            reply["BackString"] = backString;
            reply["MsgBody"] = body ?? new JsonObject();
            reply["RetCode"] = retCode;
            reply["SrcFE"] = m_Url;
            reply["RetMsg"] = retMsg;
            return reply.ToJsonString();
        }

        string NewSkey(ulong uin)
        {
            m_SkeyCount++;
            ApolloToken token = m_Account.GetToken(ApolloTokenType.E_TokenType_Access);
            return string.Format("{0:x8}", IApolloAccountService.Hash(m_SkeyCount + ":" + uin + ":" + token.Value));
        }

        static ulong UinFor(string openId)
        {
            return 10000 + IApolloAccountService.Hash(openId);
        }

        static int GameAppIdFor(string appId)
        {
            return (int)(IApolloAccountService.Hash(appId ?? string.Empty) % 1000000);
        }

        static string Text(JsonObject obj, string key)
        {
            JsonValue value = obj[key] as JsonValue;
            string text;
            return value != null && value.TryGetValue(out text) ? text : null;
        }

        static ulong Number(JsonObject obj, string key)
        {
            JsonValue value = obj[key] as JsonValue;
            ulong number;
            return value != null && value.TryGetValue(out number) ? number : 0;
        }
    }
}
