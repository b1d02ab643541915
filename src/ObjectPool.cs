/*
 * Keeps a stack of reusable T objects. GetObject pops the most recently freed object or builds a
 * new one. FreeObject pushes one back and, past a set limit, destroys a batch from the top.
 * Optional create, free and destroy callbacks let callers set up, reset and tear down objects;
 * without them objects are only built with new T().
 */
using System.Collections.Generic;


public class ObjectPool<T> where T : new()
{
    private List<T> m_ObjectList = new List<T>();

    // 用于创建T对象
    public delegate bool CreateHandler(T poolObject);
    private CreateHandler m_CreateHandler;
    // 用于销毁T对象
    public delegate void DestroyHandler(T poolObject);
    private DestroyHandler m_DestroyHandler;
    // 用于释放T对象
    public delegate void FreeHandler(T poolObject);
    private FreeHandler m_FreeHandler;

    // 管理指定对象池. 池对象达到指定上限时就销毁释放指定数量的对象 如果设置为0则不会自动销毁.
    private int m_FreeMaxCount;
    private int m_FreeReleaseCount;

    public ObjectPool( FreeHandler freeHandler = null, CreateHandler createHandler = null, DestroyHandler destroyHandler = null)
    {
        m_CreateHandler = createHandler;
        m_DestroyHandler = destroyHandler;
        m_FreeHandler = freeHandler;
    }

    /// <summary>
    /// reserveCount objects are built up front, and any the create callback rejects are left out. A
    /// freeMaxCount or freeReleaseCount of 0 turns off trimming.
    /// </summary>
    public bool Initialize( int reserveCount = 0, int freeMaxCount = 0, int freeReleaseCount = 0)
    {

        m_FreeMaxCount = freeMaxCount;
        m_FreeReleaseCount = freeReleaseCount;

        if (reserveCount != 0)
        {
            T obj;
            for (int i = 0 ; i < reserveCount; i++ )
            {
                obj = CreateObject();
                if ( obj!= null)
                {
                    m_ObjectList.Add(obj);
                }
            }
        }
        return true;
    }

    public void Destroy()
    {

        // 释放对象池中的所有对象.
        for (int i = 0; i < this.m_ObjectList.Count; i++)
        {
            this.DestroyObject(this.m_ObjectList[i]);
        }

        this.m_ObjectList.Clear();
    }

    public T GetObject()
    {
        // 返回对象池中的对象 或者新创建一个对象.
        T obj;

        // Taking from the end makes the pool last-in first-out and avoids shifting the list.
        if (this.m_ObjectList.Count != 0)
        {
            // 池中有对象则取 池中没有则创建.
            int endIndex = this.m_ObjectList.Count - 1;
            obj = this.m_ObjectList[endIndex];
            this.m_ObjectList.RemoveAt(endIndex);
        }
        else
        {
            // 如果池中没有则创建并返回.
            obj = this.CreateObject();
        }

        return obj;
    }

    public void FreeObject(T poolObject)
    {
        // 释放的时候放入池中
        this.m_ObjectList.Add(poolObject);
        
        // 增加对FreeObject添加处理句柄， 用于重设对象池中对象的状态
        if (m_FreeHandler != null)
        {
            m_FreeHandler(poolObject);
        }

        // 对象池中的对象达到设定值的时候就销毁释放一批对象.
        if (this.m_FreeMaxCount != 0 && this.m_FreeReleaseCount != 0 && this.m_ObjectList.Count > this.m_FreeMaxCount)
        {
            // One more than m_FreeReleaseCount is removed from the top, including the object just
            // freed. With max 10 and release 3, the free that makes 11 destroys 4 and leaves 7.
            int freeReleaseCount = this.m_FreeReleaseCount + 1;
            int begin = this.m_ObjectList.Count - freeReleaseCount;

            for (int i = begin; i < this.m_ObjectList.Count; i++)
            {
                this.DestroyObject(this.m_ObjectList[i]);
            }

            this.m_ObjectList.RemoveRange(begin, freeReleaseCount);
        }
    }

    private T CreateObject()
    {
        // 创建的时候使用传递进来的创建对象回调函数 如果没有传递则直接新创建对象.
        T obj = new T();

        // A rejected object is passed to the destroy callback before default(T) is returned.
        if (this.m_CreateHandler != null && this.m_CreateHandler(obj) == false)
        {
            // 这里如果创建失败就要释放已经生成的对象然后返回null.
            this.DestroyObject(obj);
            obj = default(T);
        }
        return obj;
    }

    private void DestroyObject(T poolObject)
    {
        // 释放对象池中对象的时候如果有释放回调方法则回调
        if (this.m_DestroyHandler != null)
        {
            this.m_DestroyHandler(poolObject);
        }
    }
}
