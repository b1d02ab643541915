/*
 * Defines the records the panel cache builds. Serializable config classes are filled by
 * JsonUtility from panel JSON files, and runtime classes pair a config with its assets and
 * resolved callbacks. PanelConfigData is the file's root object and holds the array that
 * AddPanelData walks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class PanelData
{
    public PanelConfig panelConfig;
    public PanelAssetData panelAssetData;
    /// <summary>
    /// Keyed by callback ID and filled by PanelDataCache from both item and panel callback lists;
    /// it starts empty so entries can be added at once.
    /// </summary>
    public Dictionary<string, PanelEventCallbackData> eventCallbackList = new Dictionary<string, PanelEventCallbackData>();
}

public class PanelAssetData
{
    public AssetData panelAsset;
    public AssetData[] panelItemAsset;
    public int panelGroupIndex;
    public bool enableCache;
    public string panelPrefab;
    public List<PanelInstance> panelInstanceList = new List<PanelInstance>();
    public List<PanelConfig> panelConfigList = new List<PanelConfig>();
}

public class PanelEventCallbackData
{
    public delegate void EventDelegate(PanelInstance panelInstance, GameObject go, PanelCallbackData data);

    public PanelEventType eventType;
    public PanelEventCallbackConfig eventCallbackConfig;
    /// <summary>
    /// PanelDataCache leaves this null when it builds the entry.
    /// </summary>
    public EventDelegate eventCallback;
    public bool isItemCallback;
}

[LuaCallCSharp(GenFlag.No), Serializable]
public class PanelCallbackData
{
    public bool state;
    public int itemIndex;
    public Vector2 delta = Vector2.zero;
}

/// <summary>
/// JsonUtility fills fields of nested custom classes only when they are marked Serializable, as
/// these config types are.
/// </summary>
[LuaCallCSharp(GenFlag.No), Serializable]
public class PanelWidgetConfig
{
    /// <summary>
    /// Set from widgetType by PanelDataCache.TranslateWidgetType after loading.
    /// </summary>
    public PanelWidgetType widgetTypeValue;
    public string widgetType;
    public string widgetName;
    public string valueFormat;
    public string valueTarget;
    public string[] valueList;

    // 此处以下均为特化参数
    public int textPivot;
    public int textInitHeight;
    public bool textFitWidth;
    public int spriteWidth;
    public int spriteHeight;
}

[LuaCallCSharp(GenFlag.No), Serializable]
public class PanelItemConfig
{
    public bool itemAsyncLoad = false;
    public bool itemImmediateDestroy = false;
    public string itemPrefab;
    public string itemRoot;

    public PanelWidgetConfig[] itemWidgetList;
    public PanelEventCallbackConfig[] itemCallbackList;
}

[LuaCallCSharp(GenFlag.No), Serializable]
public class PanelEventCallbackConfig
{
    public string callbackID;
    public string widgetName;
    public string eventType;
    public bool closeOnTrigger;
    public float clickInterval;
    public float globalClickInterval;
}

[LuaCallCSharp(GenFlag.No), Serializable]
public class PanelConfig
{
    public string panelID;
    public string panelPrefab;
    public bool enableCache;
    public bool singleInstance;
    public int singleInstanceID;
    public bool singleInstanceQueue;
    public bool asyncLoad = true;
    public string openCallbackID;
    public string closeCallbackID;
    public float closeTime;
    public string[] showList;
    public string[] hideList;
    public string[] colorCodeList;
    /// <summary>
    /// Built from colorCodeList during loading, one Color per code in the same order.
    /// </summary>
    public Color[] colorList;

    // widget config data
    public PanelWidgetConfig[] widgetConfig;
    public PanelItemConfig[] itemConfig;

    // event callback data
    public PanelEventCallbackConfig[] eventCallbackList;

    // web panel
    public string webURL;
    public int[] webRect;
}

[Serializable]
public class PanelConfigData
{
    public PanelConfig[] panelList;
}
