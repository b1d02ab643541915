using System.Collections;
using UnityEngine;

/// <summary>
/// Runs tasks as coroutines on a MonoBehaviour (AppMain's unless the caller gives another).
/// </summary>
public class TaskService
{
    private MonoBehaviour m_Runner;

    public TaskService(MonoBehaviour runner)
    {
        m_Runner = runner;
    }

    public TaskCoroutine CreateTask(TaskHttpRequest task, MonoBehaviour runner, bool start)
    {
        TaskCoroutine coroutine = new TaskCoroutine(runner != null ? runner : m_Runner, task);
        if (start)
        {
            coroutine.Start();
        }
        return coroutine;
    }
}

/// <summary>
/// A task's coroutine: started once, stopped at any time.
/// </summary>
public class TaskCoroutine
{
    private MonoBehaviour m_Runner;
    private TaskHttpRequest m_Task;
    private Coroutine m_Coroutine;

    public TaskCoroutine(MonoBehaviour runner, TaskHttpRequest task)
    {
        m_Runner = runner;
        m_Task = task;
    }

    public void Start()
    {
        if (m_Coroutine == null)
        {
            m_Coroutine = m_Runner.StartCoroutine(m_Task.Run());
        }
    }

    public void Stop()
    {
        if (m_Coroutine != null && m_Runner != null)
        {
            m_Runner.StopCoroutine(m_Coroutine);
        }
        m_Task.Abort();
    }
}

/// <summary>
/// Downloads a URL through WWW, reporting to the progress delegate each frame while it downloads, then
/// once more when it is done, with the error if it failed.
/// </summary>
public class TaskHttpRequest
{
    public delegate void ProgressDelegate(WWW www, string error);

    private string m_Url;
    private ProgressDelegate m_ProgressDelegate;
    private WWW m_WWW;

    public TaskHttpRequest(string url, ProgressDelegate progressDelegate)
    {
        m_Url = url;
        m_ProgressDelegate = progressDelegate;
    }

    public IEnumerator Run()
    {
        using (m_WWW = new WWW(m_Url))
        {
            while (!m_WWW.isDone)
            {
                m_ProgressDelegate(m_WWW, null);
                yield return null;
            }
            m_ProgressDelegate(m_WWW, m_WWW.error);
        }
        m_WWW = null;
    }

    public void Abort()
    {
        if (m_WWW != null)
        {
            m_WWW.Dispose();
            m_WWW = null;
        }
    }
}
