// Stand-in for the UI library's input events: UICamera.Notify sends an event message to an object's
// components, as the library's input handling does for a touch or click (the host calls it where a
// real touch would land); UIEventListener hands the messages to its delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public BoolDelegate onPress;
    public BoolDelegate onHover;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragEnd;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    void OnHover(bool isOver)
    {
        if (onHover != null)
        {
            onHover(gameObject, isOver);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }

    void OnDragOver()
    {
        if (onDragOver != null)
        {
            onDragOver(gameObject);
        }
    }

    void OnDragEnd()
    {
        if (onDragEnd != null)
        {
            onDragEnd(gameObject);
        }
    }
}

// Put on the UI's camera: while enabled, that camera is the one UI events and captures use.
public class UICamera : MonoBehaviour
{
    public static Camera currentCamera;

    void OnEnable()
    {
        currentCamera = GetComponent<Camera>();
    }

    // Sends funcName (OnPress, OnClick, OnHover, OnDrag, OnDragOver, OnDragEnd...) with obj to every
    // MonoBehaviour on an active go that has such a method.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            mb.SendMessageByName(funcName, new object[] { obj });
        }
    }
}
