using System;
using System.Collections.Generic;

/// <summary>
/// The check points reported in this login, so each is reported once; the login serial ID ties the
/// reports of one login together.
/// </summary>
public class CheckPointDataCache
{
    private static CheckPointDataCache s_Singleton = new CheckPointDataCache();

    private HashSet<int> m_ReportedList = new HashSet<int>();
    private string m_LoginSerialID = Guid.NewGuid().ToString("N");

    public static CheckPointDataCache Get()
    {
        return s_Singleton;
    }

    /// <summary>
    /// True the first time a serial ID is asked for, false after.
    /// </summary>
    public bool CheckAndSetReportFlag(int serialID)
    {
        return m_ReportedList.Add(serialID);
    }

    public string GetLoginSerialID()
    {
        return m_LoginSerialID;
    }

    public void ClearCheckPoints()
    {
        m_ReportedList.Clear();
        m_LoginSerialID = Guid.NewGuid().ToString("N");
    }
}
