// Stand-in for the network SDK (NSDKInterface) and its hall server: it keeps the dir, config and
// login info it is given, and answers each table and message call with a game message handed back,
// before the call returns, through the OnGetGameMessage callback given at InitHallAdapter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace NSDKInterface
{
    // Gets one UTF-8 JSON game message in native memory; the receiver copies it before returning.
    public delegate bool OnGetGameMessageFunc(IntPtr buffer, int len);

    // The callbacks handed to InitHallAdapter as a native structure; size is its byte size.
    [StructLayout(LayoutKind.Sequential)]
    public struct HPCallback
    {
        public int size;
        public OnGetGameMessageFunc OnGetGameMessage;
    }

    public static class NSDK
    {
        private const int ERR_NOT_INIT = 0x000E0001;
        private const int ERR_PARAM = 0x000E0002;
        private const int ERR_NOT_LOGIN = 0x000E0003;
        private const int ERR_NO_TABLE = 0x000E0004;
        private const int ERR_BUFFER_SMALL = 0x000E0005;

        // Plain JSON text: quotes as \" and non-ASCII as is, not as \u escapes.
        private static JsonSerializerOptions s_JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private static string s_Dir;
        private static JsonElement? s_Config;
        private static JsonElement? s_LoginInfo;
        private static JsonElement? s_OpenLoginInfo;
        private static OnGetGameMessageFunc s_OnGetGameMessage;

        // Tables by id: those made by ApplyTable and those entered; 0 means not at a table.
        private static Dictionary<int, Dictionary<string, object>> s_Tables = new Dictionary<int, Dictionary<string, object>>();
        private static int s_NextTableID = 1;
        private static int s_CurrentTableID;
        private static List<int> s_Scenes = new List<int>();
        private static List<string> s_Signups = new List<string>();

        public static int SetNSDKDir(byte[] dir, int len)
        {
            string path = Text(dir, len);
            if (string.IsNullOrEmpty(path))
            {
                return ERR_PARAM;
            }
            Directory.CreateDirectory(path);
            s_Dir = path;
            return 0;
        }

        public static int SetNSDKConfig(byte[] config)
        {
            s_Config = ParseObject(Text(config));
            return s_Config == null ? ERR_PARAM : 0;
        }

        public static int SetLoginInfo(byte[] json, int len)
        {
            s_LoginInfo = ParseObject(Text(json, len));
            return s_LoginInfo == null ? ERR_PARAM : 0;
        }

        public static int SetOpenLoginInfo(byte[] json, int len)
        {
            s_OpenLoginInfo = ParseObject(Text(json, len));
            return s_OpenLoginInfo == null ? ERR_PARAM : 0;
        }

        public static int InitHallAdapter(IntPtr hpInitParam)
        {
            if (hpInitParam == IntPtr.Zero)
            {
                return ERR_PARAM;
            }
            HPCallback cb = Marshal.PtrToStructure<HPCallback>(hpInitParam);
            if (cb.size != Marshal.SizeOf<HPCallback>() || cb.OnGetGameMessage == null)
            {
                return ERR_PARAM;
            }
            // Read back from native memory this is the game's own delegate; holding it keeps it alive.
            s_OnGetGameMessage = cb.OnGetGameMessage;
            return 0;
        }

        public static int FinalHallAdapter()
        {
            s_OnGetGameMessage = null;
            s_CurrentTableID = 0;
            return 0;
        }

        // Reconnects to the default host of the config it was given.
        public static int Reconnect()
        {
            JsonElement host = default(JsonElement);
            bool known = s_Config != null && s_Config.Value.TryGetProperty("DefaultHost", out host);
            return Answer("Reconnect", 0, Para("host", known ? host.GetString() : null));
        }

        public static int GetAppScenes()
        {
            return Answer("GetAppScenes", 0, Para("scenes", s_Scenes.ToArray()));
        }

        public static int GetLastScene()
        {
            int scene = s_Scenes.Count > 0 ? s_Scenes[s_Scenes.Count - 1] : 0;
            return Answer("GetLastScene", 0, Para("sceneID", scene));
        }

        public static int QuickEnter(int iSceneID)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            s_Scenes.Remove(iSceneID);
            s_Scenes.Add(iSceneID);
            return Answer("QuickEnter", 0, Enter(Para("sceneID", iSceneID)));
        }

        public static int EnterNormalTable(int iAppID, byte[] szRule, byte[] szLevel)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            return Answer("EnterNormalTable", 0, Enter(Para("appID", iAppID, "rule", Text(szRule), "level", Text(szLevel))));
        }

        public static int EnterUnusualTable(int iAppID, byte[] szRule, byte[] szLevel, byte[] szTsvrEpara)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            return Answer("EnterUnusualTable", 0, Enter(Para("appID", iAppID, "rule", Text(szRule), "level", Text(szLevel), "tsvrEpara", Text(szTsvrEpara))));
        }

        public static int LeaveTable()
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            int tableID = s_CurrentTableID;
            s_CurrentTableID = 0;
            return Answer("LeaveTable", tableID == 0 ? ERR_NO_TABLE : 0, Para("tableID", tableID));
        }

        public static int ApplyTable(byte[] szApplyParam)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            Dictionary<string, object> table = Para("tableID", s_NextTableID++, "applyParam", Text(szApplyParam), "ready", false);
            s_Tables[(int)table["tableID"]] = table;
            return Answer("ApplyTable", 0, new Dictionary<string, object>(table));
        }

        public static int EnterApplyTable(byte[] szApplyTableID)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            string id = Text(szApplyTableID);
            Dictionary<string, object> table = FindTable(id);
            if (table == null)
            {
                return Answer("EnterApplyTable", ERR_NO_TABLE, Para("tableID", id));
            }
            s_CurrentTableID = (int)table["tableID"];
            return Answer("EnterApplyTable", 0, new Dictionary<string, object>(table));
        }

        public static int TableReady(int applyID)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            Dictionary<string, object> table;
            if (!s_Tables.TryGetValue(applyID, out table))
            {
                return Answer("TableReady", ERR_NO_TABLE, Para("tableID", applyID));
            }
            table["ready"] = true;
            return Answer("TableReady", 0, new Dictionary<string, object>(table));
        }

        // Writes the table as zero-ended UTF-8 JSON into szOutInfo; answers synchronously, no message.
        public static int GetTableInfo(byte[] szApplyTableID, IntPtr szOutInfo, int iLen)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            if (szOutInfo == IntPtr.Zero || iLen <= 0)
            {
                return ERR_PARAM;
            }
            Dictionary<string, object> table = FindTable(Text(szApplyTableID));
            if (table == null)
            {
                return ERR_NO_TABLE;
            }
            byte[] info = JsonSerializer.SerializeToUtf8Bytes(table, s_JsonOptions);
            if (info.Length + 1 > iLen)
            {
                return ERR_BUFFER_SMALL;
            }
            Marshal.Copy(info, 0, szOutInfo, info.Length);
            Marshal.WriteByte(szOutInfo, info.Length, 0);
            return 0;
        }

        public static int SendGameMessage(byte[] buffer, int len, int svrid, byte[] session)
        {
            return Answer("SendGameMessage", 0, Para("msg", Text(buffer, len), "len", len, "svrID", svrid, "session", Text(session), "tableID", s_CurrentTableID));
        }

        public static int SendFriendGameMessage(byte[] buffer, int len)
        {
            return Answer("SendFriendGameMessage", 0, Para("msg", Text(buffer, len), "len", len));
        }

        public static int TransmitServerMessage(byte[] szMsg, int iMsgLen, byte[] szURL, byte[] szSrcFE)
        {
            return Answer("TransmitServerMessage", 0, Para("msg", Text(szMsg, iMsgLen), "len", iMsgLen, "url", Text(szURL), "srcFE", Text(szSrcFE)));
        }

        public static int QueryPlayerInfo(byte[] szQueryStr, int len, byte[] szBackString)
        {
            Dictionary<string, object> para = Para("query", Text(szQueryStr, len), "backString", Text(szBackString), "loginInfo", s_LoginInfo);
            if (s_OpenLoginInfo != null)
            {
                para["openLoginInfo"] = s_OpenLoginInfo;
            }
            return Answer("QueryPlayerInfo", 0, para);
        }

        public static int Signup(byte[] buffer, int len)
        {
            int ret = Check();
            if (ret != 0)
            {
                return ret;
            }
            string signup = Text(buffer, len);
            s_Signups.Add(signup);
            return Answer("Signup", 0, Para("signup", signup));
        }

        public static int QuerySignup(byte[] buffer, int len, byte[] szBackString)
        {
            return Answer("QuerySignup", 0, Para("query", Text(buffer, len), "backString", Text(szBackString), "signups", s_Signups.ToArray()));
        }

        public static int QueryNoticeInfo(byte[] szBackString)
        {
            return Answer("QueryNoticeInfo", 0, Para("backString", Text(szBackString), "notices", new string[0]));
        }

        // Keeps the report line in tlog.txt under the NSDK dir; answers no message.
        public static int TlogReport(byte[] msg, int len, byte[] szBackString)
        {
            if (s_Dir == null)
            {
                return ERR_NOT_INIT;
            }
            File.AppendAllText(Path.Combine(s_Dir, "tlog.txt"), Text(msg, len) + "\n");
            return 0;
        }

        private static int Check()
        {
            if (s_OnGetGameMessage == null)
            {
                return ERR_NOT_INIT;
            }
            return s_LoginInfo == null ? ERR_NOT_LOGIN : 0;
        }

        // Hands {"eID": cmd, "eType": "nsdk", "ePath": "", "ePara": {..., "ret": ret}} to the game.
        private static int Answer(string cmd, int ret, Dictionary<string, object> para)
        {
            int check = Check();
            if (check != 0)
            {
                return check;
            }
            para["ret"] = ret;
            Dictionary<string, object> message = Para("eID", cmd, "eType", "nsdk", "ePath", "", "ePara", para);
            byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(message, s_JsonOptions);
            IntPtr buffer = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, buffer, bytes.Length);
                s_OnGetGameMessage(buffer, bytes.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return 0;
        }

        private static Dictionary<string, object> Enter(Dictionary<string, object> para)
        {
            para["tableID"] = s_NextTableID;
            s_CurrentTableID = s_NextTableID++;
            s_Tables[s_CurrentTableID] = para;
            return new Dictionary<string, object>(para);
        }

        private static Dictionary<string, object> FindTable(string id)
        {
            int tableID;
            Dictionary<string, object> table;
            if (int.TryParse(id, out tableID) && s_Tables.TryGetValue(tableID, out table))
            {
                return table;
            }
            return null;
        }

        private static Dictionary<string, object> Para(params object[] keysAndValues)
        {
            Dictionary<string, object> para = new Dictionary<string, object>();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            {
                para[(string)keysAndValues[i]] = keysAndValues[i + 1];
            }
            return para;
        }

        // The game passes zero-ended buffers; the text stops at len bytes or at the first zero.
        private static string Text(byte[] buffer, int len = int.MaxValue)
        {
            if (buffer == null)
            {
                return null;
            }
            int count = Math.Min(Math.Max(len, 0), buffer.Length);
            int zero = Array.IndexOf(buffer, (byte)0, 0, count);
            return Encoding.UTF8.GetString(buffer, 0, zero >= 0 ? zero : count);
        }

        private static JsonElement? ParseObject(string json)
        {
            try
            {
                JsonElement element = JsonDocument.Parse(json ?? "").RootElement.Clone();
                return element.ValueKind == JsonValueKind.Object ? element : (JsonElement?)null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
