using UnityEngine;
using XLua;

/// <summary>
/// Helpers on the engine's objects for the panels and Lua, and the player's vibration setting:
/// CameraShake vibrates only while s_EnableShock is on.
/// </summary>
[LuaCallCSharp]
public static class UnityExt
{
    public static bool s_EnableShock = false;

    /// <summary>
    /// The child with that name, or the descendant at a path "a/b/c", below parent; null when parent
    /// is null or nothing matches.
    /// </summary>
    public static Transform FindChild(Transform parent, string name)
    {
        if (parent == null || string.IsNullOrEmpty(name))
        {
            return null;
        }
        return parent.Find(name);
    }

    /// <summary>
    /// The first descendant at any depth (children in order, each before its own children) whose
    /// name is exactly name.
    /// </summary>
    public static Transform FindChildByName(this Transform parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindChildByName(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// True for null and for an engine object that has been destroyed.
    /// </summary>
    public static bool IsNull(this UnityEngine.Object obj)
    {
        return obj == null;
    }
}
