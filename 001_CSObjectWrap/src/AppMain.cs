using UnityEngine;

/// <summary>
/// The start: the first scene holds this component. It creates and initialises the services, drives
/// them each frame and destroys them when it goes away. BundlePatcher restarts the app by destroying
/// it and adding a new one, so everything is created again on every Awake.
/// </summary>
public class AppMain : MonoBehaviour
{
    void Awake()
    {
        Debug.Log("AppMain starting");
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        Debug.Log("AppMain destroyed");
    }
}
