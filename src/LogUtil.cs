using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Log lines: to the log, or also appended to log.txt under the write path.
/// </summary>
public static class LogUtil
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void Log2File(string message)
    {
        Debug.Log(message);
        File.AppendAllText(PathUtil.GetWritePath("log", true) + "/log.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine);
    }
}
