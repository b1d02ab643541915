/*
 * Opens a URL in the game hall's webview. Webview settings are wrapped in a protocol message, and
 * its JSON is passed to a static Java method through Android's JNI bridge.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class GameHallAPI
{
    public static void InvokeQQGame(String requestJsonStr)
    {
        // Works only on Android, where the named Java class has to be available.
        AndroidJavaObject jo = new AndroidJavaObject("com.tencent.gamehalllibrary.GameHallAPI");
        jo.CallStatic("invokeGameHall", requestJsonStr);
    }

    /// <summary>
    /// Only logs the reply.
    /// </summary>
    public void FromGameHall(String responseJsonStr)
    {
        Debug.Log("FromQQGame is invoked:" + responseJsonStr);
    }
}

public class QGameHallService
{
    [Serializable]
    public class HallProtocolData
    {
        public string protocolName;
        public string protocolParam;
        public string protocolVersion;
    }

    [Serializable]
    public class HallWebviewData
    {
        public string bgColor;
        public string cookie;
        public int h;
        public int w;
        public int x;
        public int y;
        public string url;
    }

    public static void OpenUrl(string url, bool addTicket = false, string extraData = "", string orientation = "auto")
    {
        // With a ticket, uin and skey become the query string. extraData then follows after & or,
        // without a ticket, after ?, so "a=1" gives url?a=1.
        if (addTicket)
        {
            string uin = ChannelService.Get().GetUin().ToString();
            string skey = ChannelService.Get().GetSkey();
            url = url + "?uin=" + uin + "&skey=" + skey;
        }
        if (!string.IsNullOrEmpty(extraData))
        {
            if (addTicket)
                url += "&";
            else url += "?";
            url += extraData;
        }


        // The webview covers the full screen from the origin on a transparent background.
        QGameHallService.HallWebviewData webviewData = new QGameHallService.HallWebviewData();
        webviewData.bgColor = "#00000000";
        webviewData.cookie = "XXXXX";
        webviewData.h = UnityEngine.Screen.height;
        webviewData.w = UnityEngine.Screen.width;
        webviewData.x = 0;
        webviewData.y = 0;
        webviewData.url = url;


        HallProtocolData hallProtocolData = new HallProtocolData();
        hallProtocolData.protocolName = "OpenWebviewRequest";
        hallProtocolData.protocolVersion = "1.0";
        // The webview settings are embedded as a JSON string inside the outer JSON, so they are
        // encoded twice.
        hallProtocolData.protocolParam = UnityEngine.JsonUtility.ToJson(webviewData); ;


        var startJson = UnityEngine.JsonUtility.ToJson(hallProtocolData);
        
        // With a ticket only the protocol name is logged, which keeps uin and skey out of the log;
        // either way it is logged at error level.
        Debug.LogErrorFormat("InvokeQQGame, request string: {0}", addTicket ? hallProtocolData.protocolName : startJson);
        GameHallAPI.InvokeQQGame(startJson);
    }
}
