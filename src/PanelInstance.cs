/*
 * Binds one loaded NGUI panel object to its configuration and runtime data, and pushes data from
 * C# or Lua into the panel's widgets and item lists. The constructor applies the configured show
 * and hide lists, allocates per-item instance lists and applies the web URL; SetupCallback then
 * wraps each configured event callback in a PanelEventCallbackInstance and hooks the non-item ones
 * onto widgets. SetPanelContent, SetPanelAllWidget, SetPanelWidget and SetPanelItem turn their
 * arguments into per-widget value arrays, and each widget update is finally applied by
 * SetPanelPerWidgetInternal according to the widget type. Items come from a loaded prefab asset or
 * from existing children of an item root; each spawned item gets its own callback instances, which
 * share extra handlers with a master instance through AddEventCallback and UpdateItemCallback, and
 * ClearPanelItem detaches those handlers and destroys spawned items.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using XLua;

/// <summary>
/// XLua attribute that exposes this class to Lua; several public methods take LuaTable arguments
/// coming from that side.
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class PanelInstance
{
    /// <summary>
    /// pivot value map [column, row]
    /// </summary>
    static UIWidget.Pivot[,] m_PivotValueMap = new UIWidget.Pivot[,]
        {
            {UIWidget.Pivot.TopLeft, UIWidget.Pivot.Left, UIWidget.Pivot.BottomLeft},
            {UIWidget.Pivot.Top, UIWidget.Pivot.Center, UIWidget.Pivot.Bottom},
            {UIWidget.Pivot.TopRight, UIWidget.Pivot.Right, UIWidget.Pivot.BottomRight}
        };

    /// <summary>
    /// Owning service, used for asset loading and destruction, atlas, texture and font lookup, and
    /// for destroying this panel on close-on-trigger.
    /// </summary>
    PanelService m_PanelService = null;
    /// <summary>
    /// Shared panel data: configuration, callback definitions and asset data. SetPanelItem and its
    /// load callback write loaded item assets back into panelAssetData.panelItemAsset.
    /// </summary>
    PanelData m_PanelData = null;
    /// <summary>
    /// Root object of the panel; every widget and child lookup that is not given another transform
    /// starts from here.
    /// </summary>
    GameObject m_PanelSelfObject = null;
    /// <summary>
    /// item index with list of instance
    /// </summary>
    List<GameObject>[] m_PanelItemInstanceList = null;
    /// <summary>
    /// When true, DestroySelf does nothing, so a close-on-trigger callback leaves the panel alive.
    /// Changed only through SetDelayDestroy.
    /// </summary>
    bool m_DelayDestroy = false;

    /// <summary>
    /// event callback name with instance
    /// </summary>
    Dictionary<string, PanelEventCallbackInstance> m_EventCallbackInstanceList = new Dictionary<string, PanelEventCallbackInstance>();
    /// <summary>
    /// item event callback name with instance list
    /// </summary>
    Dictionary<string, List<PanelEventCallbackInstance>> m_ItemCallbackInstanceList = new Dictionary<string, List<PanelEventCallbackInstance>>();

    /// <summary>
    /// Applies the configuration to a freshly created panel object: named children in showList are
    /// activated and those in hideList deactivated, names that are not found are skipped without a
    /// log, and one empty instance list is allocated per item config that has a prefab. Callbacks
    /// are not wired here; that happens only when SetupCallback is called separately.
    /// </summary>
    public PanelInstance(PanelService owner, PanelData panelData, GameObject panelObject)
    {
        m_PanelService = owner;
        m_PanelData = panelData;
        m_PanelSelfObject = panelObject;
        // panelData and its panelConfig are dereferenced without checks, so both must be non-null.
        PanelConfig cfg = panelData.panelConfig;

        if (cfg.showList != null)
        {
            for (int i = 0; i < cfg.showList.Length; i++)
            {
                Transform wgt = FindChild(panelObject.transform, cfg.showList[i]);
                if (wgt != null)
                {
                    wgt.gameObject.SetActive(true);
                }
            }
        }

        // The hide list runs after the show list, so a child named in both ends up inactive.
        if (cfg.hideList != null)
        {
            for (int i = 0; i < cfg.hideList.Length; i++)
            {
                Transform wgt = FindChild(panelObject.transform, cfg.hideList[i]);
                if (wgt != null)
                {
                    wgt.gameObject.SetActive(false);
                }
            }
        }

        if (cfg.itemConfig != null)
        {
            // The array has one slot per item config, but slots for configs without a prefab stay
            // null; ClearPanelItem skips those slots and SetPanelItemInternal uses existing
            // children of the item root instead.
            m_PanelItemInstanceList = new List<GameObject>[cfg.itemConfig.Length];
            for (int i = 0; i < cfg.itemConfig.Length; i++)
            {
                if (cfg.itemConfig[i].itemPrefab != null)
                    m_PanelItemInstanceList[i] = new List<GameObject>();
            }
        }

        // Called with no arguments, so the configured webURL is used as it is and nothing happens
        // when the config has no URL or rect.
        SetPanelURL();
    }

    /// <summary>
    /// Creates one master instance per entry of the panel's eventCallbackList, keyed by callback
    /// ID. Dictionary.Add rejects an ID that is already present, so this must run only once per
    /// panel instance.
    /// </summary>
    public void SetupCallback()
    {
        if (m_PanelData.eventCallbackList != null)
        {
            foreach (var callback in m_PanelData.eventCallbackList)
            {
                PanelEventCallbackInstance instance = new PanelEventCallbackInstance();
                instance.panelOwner = this;
                instance.eventCallbackData = callback.Value;
                m_EventCallbackInstanceList.Add(callback.Key, instance);
                // Item callbacks are only registered, not hooked: the master instance collects
                // extra handlers, and SetupItemCallback clones it onto every item that gets
                // created.
                if (!callback.Value.isItemCallback)
                    AssignCallback(m_PanelSelfObject.transform, instance);
            }
        }
    }

    /// <summary>
    /// Hooks the item config's callbacks onto one item object. For each listed callback ID it
    /// builds a new instance, records the item's position, stores the instance in the per-ID list
    /// used by ClearPanelItem and UpdateItemCallback, and attaches it to the widget found under the
    /// item.
    /// </summary>
    void SetupItemCallback(PanelItemConfig itemConfig, Transform itemObject, int itemIndex)
    {
        if (itemConfig.itemCallbackList != null)
        {
            for (int i = 0; i < itemConfig.itemCallbackList.Length; i++)
            {
                string callbackID = itemConfig.itemCallbackList[i].callbackID;
                PanelEventCallbackInstance masterInstance;
                PanelEventCallbackData callbackData = null;
                // The master instance is tried first; thanks to short-circuit evaluation the raw
                // callback data is only looked up when no master exists. The error is logged and
                // the entry skipped only when neither source knows the ID.
                if (!m_EventCallbackInstanceList.TryGetValue(callbackID, out masterInstance) &&
                    !m_PanelData.eventCallbackList.TryGetValue(callbackID, out callbackData))
                {
                    Debug.LogErrorFormat("FATAL, item callback data not found, {0} panel:{1}", callbackID, m_PanelData.panelConfig.panelID);
                    continue;
                }
                List<PanelEventCallbackInstance> callbackInstanceList;
                // The list is keyed by callback ID alone, so two item configs that list the same
                // ID share one list, and clearing either item config empties it for both.
                if (!m_ItemCallbackInstanceList.TryGetValue(callbackID, out callbackInstanceList))
                {
                    callbackInstanceList = new List<PanelEventCallbackInstance>();
                    m_ItemCallbackInstanceList.Add(callbackID, callbackInstanceList);
                }
                PanelEventCallbackInstance instance = new PanelEventCallbackInstance();
                instance.panelOwner = this;
                // Copying the master's current extra handlers means an item created after
                // AddEventCallback fires those handlers at once; items that already existed
                // receive later changes through UpdateItemCallback.
                if (masterInstance != null)
                {
                    instance.eventCallbackData = masterInstance.eventCallbackData;
                    instance.eventCallbackExtra = masterInstance.eventCallbackExtra;
                }
                else
                {
                    instance.eventCallbackData = callbackData;
                }
                // itemIndex is the loop position within the current SetPanelItemInternal call, so
                // a second call that appends three more items gives them 0, 1 and 2 again.
                instance.callbackData.itemIndex = itemIndex;
                callbackInstanceList.Add(instance);
                // The target widget name is resolved under the item object, not the panel root, so
                // item callback widget names are relative to the item.
                AssignCallback(itemObject, instance);
            }
        }
    }

    /// <summary>
    /// Subscribes one callback instance to the widget named in its config. Pointer events are added
    /// to the UIEventListener delegates of the widget; toggle, slider, progress bar and scroll bar
    /// events are collected as the component's onChange list and get ValueCallback added once at
    /// the end. If the expected component is missing, nothing is attached and no error is logged.
    /// </summary>
    void AssignCallback(Transform target, PanelEventCallbackInstance eventCallbackInstance)
    {
        PanelEventCallbackData eventCallbackData = eventCallbackInstance.eventCallbackData;
        Transform targetObject = GetPanelWidgetObjectInternal(target, eventCallbackData.eventCallbackConfig.widgetName);
        // The lookup falls back to the given transform when the name is empty or not found, so
        // this branch is reached only when target itself is null; an unmatched name binds the
        // callback to target.
        if (targetObject == null)
        {
            Debug.LogErrorFormat("widget not found, panel:{0} widget:{1}", m_PanelData.panelConfig.panelID, eventCallbackData.eventCallbackConfig.widgetName);
            return;
        }
        List<EventDelegate> widgetCallbackList = null;
        switch (eventCallbackData.eventType)
        {
            case PanelEventType.PANEL_EVENT_CLICK:
                // Click uses onPress rather than onClick, so ClickEventCallback receives both the
                // press and the release and decides itself whether they form a click.
                UIEventListener.Get(targetObject.gameObject).onPress += eventCallbackInstance.ClickEventCallback;
                break;
            case PanelEventType.PANEL_EVENT_PRESS:
                // Press passes the pressed state straight through, so the handler fires on both
                // press (true) and release (false).
                UIEventListener.Get(targetObject.gameObject).onPress += eventCallbackInstance.BoolEventCallback;
                break;
            case PanelEventType.PANEL_EVENT_HOVER:
                UIEventListener.Get(targetObject.gameObject).onHover += eventCallbackInstance.BoolEventCallback;
                break;
            case PanelEventType.PANEL_EVENT_DRAG_OVER:
                // Drag-over and drag-end carry no data, so VoidEventCallback reports them with
                // state false and a zero delta.
                UIEventListener.Get(targetObject.gameObject).onDragOver += eventCallbackInstance.VoidEventCallback;
                break;
            case PanelEventType.PANEL_EVENT_DRAG_END:
                UIEventListener.Get(targetObject.gameObject).onDragEnd += eventCallbackInstance.VoidEventCallback;
                break;
            case PanelEventType.PANEL_EVENT_DRAG:
                // Drag forwards NGUI's per-frame drag delta in the callback data.
                UIEventListener.Get(targetObject.gameObject).onDrag += eventCallbackInstance.DragEventCallback;
                break;
            case PanelEventType.PANEL_EVENT_TOGGLE:
                UIToggle toggle = targetObject.GetComponent<UIToggle>();
                if (toggle != null)
                    widgetCallbackList = toggle.onChange;
                break;
            case PanelEventType.PANEL_EVENT_SLIDER:
                UISlider slider = targetObject.GetComponent<UISlider>();
                if (slider != null)
                    widgetCallbackList = slider.onChange;
                break;
            case PanelEventType.PANEL_EVENT_PROGRESS:
                UIProgressBar progress = targetObject.GetComponent<UIProgressBar>();
                if (progress != null)
                    widgetCallbackList = progress.onChange;
                break;
            case PanelEventType.PANEL_EVENT_SCROLLBAR:
                UIScrollBar scrollBar = targetObject.GetComponent<UIScrollBar>();
                if (scrollBar != null)
                    widgetCallbackList = scrollBar.onChange;
                break;
            default:
                Debug.LogErrorFormat("invalid callback widget type, panel:{0} widget:{1}", m_PanelData.panelConfig.panelID, targetObject.name);
                break;
        }
        if (widgetCallbackList != null)
        {
            // EventDelegate.Add on the onChange list; ValueCallback passes no GameObject and no
            // value, only the shared callback data.
            EventDelegate.Add(widgetCallbackList, eventCallbackInstance.ValueCallback);
        }
    }

    /// <summary>
    /// Resolves a widget name relative to widgetTarget. The special name "_parent" selects the
    /// parent of widgetTarget; any other non-empty name is searched with FindChild. An empty or
    /// null name, a failed search or a missing parent all return widgetTarget itself, so the result
    /// is null only when widgetTarget is null. Example: for an item named Item3, "_parent" gives
    /// the item root, "Icon" gives the Icon child, and an unknown name gives Item3.
    /// </summary>
    Transform GetPanelWidgetObjectInternal(Transform widgetTarget, string widgetName)
    {
        Transform targetObject = null;
        if (widgetName != null && widgetName.Length > 0)
        {
            if (widgetName != "_parent")
            {
                targetObject = FindChild(widgetTarget, widgetName);
            }
            else
            {
                if (widgetTarget != null && widgetTarget.parent != null)
                {
                    targetObject = widgetTarget.parent;
                }
            }
        }
        return (targetObject != null ? targetObject : widgetTarget);
    }

    // public methods
    public PanelData GetPanelData()
    {
        return m_PanelData;
    }

    public GameObject GetPanelObject()
    {
        return m_PanelSelfObject;
    }

    /// <summary>
    /// Returns null when FindChild finds no match under the panel root.
    /// </summary>
    public GameObject GetPanelChildObject(string name)
    {
        Transform wgt = FindChild(m_PanelSelfObject.transform, name);
        if (wgt != null)
            return wgt.gameObject;
        return null;
    }

    /// <summary>
    /// Looks up the widget of the given widget config entry. An index past the end returns null,
    /// but a configured name that does not match any child returns the panel root because of the
    /// fallback in GetPanelWidgetObjectInternal.
    /// </summary>
    public Transform GetPanelWidgetObject(int index)
    {
        PanelWidgetConfig[] widget = m_PanelData.panelConfig.widgetConfig;
        if (index >= widget.Length)
            return null;
        return GetPanelWidgetObjectInternal(m_PanelSelfObject.transform, widget[index].widgetName);
    }

    /// <summary>
    /// For a prefab-backed item config, returns the internal list of spawned items itself, so
    /// changes made by the caller also change what ClearPanelItem destroys. For a static config,
    /// returns a new list of the direct children of itemRoot in sibling order, or null when the
    /// root is missing. The index must be a valid item config index.
    /// </summary>
    public List<GameObject> GetPanelItemList(int index = 0)
    {
        PanelItemConfig itemConfig = m_PanelData.panelConfig.itemConfig[index];
        if (itemConfig.itemPrefab != null && itemConfig.itemPrefab.Length > 0) {
            return m_PanelItemInstanceList[index];
        } else {
            GameObject root = GetPanelChildObject(itemConfig.itemRoot);
            if (root == null) {
                Debug.LogErrorFormat("static child root not found, root:{0} panel:{1}", itemConfig.itemRoot, m_PanelData.panelConfig.panelID);
                return null;
            }
            List<GameObject> itemList = new List<GameObject>();
            for (int i = 0; i < root.transform.childCount; i++) {
                itemList.Add(root.transform.GetChild(i).gameObject);
            }
            return itemList;
        }
    }

    /// <summary>
    /// With a negative index (the default) every item config is cleared by calling this method once
    /// per slot; an index past the end is ignored. For one slot it first detaches and drops the
    /// item callback instances, then destroys the spawned objects through the asset service.
    /// </summary>
    public void ClearPanelItem(bool immediate = false, int index = -1)
    {
        // Null only when the panel config has no item configs at all.
        if (m_PanelItemInstanceList == null)
        {
            return;
        }

        if (index < 0)
        {
            for (int i = 0; i < m_PanelItemInstanceList.Length; i++)
            {
                ClearPanelItem(immediate, i);
            }
            return;
        }

        if (index >= m_PanelItemInstanceList.Length)
        {
            return;
        }
        PanelItemConfig itemConfig = m_PanelData.panelConfig.itemConfig[index];
        // remove callback instance
        if (itemConfig.itemCallbackList != null)
        {
            // Nulling eventCallbackExtra before dropping the instances stops the extra handlers
            // from firing on widgets that may still hold these delegates, such as static children
            // that are not destroyed; the configured eventCallback itself stays attached to them.
            for (int j = 0; j < itemConfig.itemCallbackList.Length; j++)
            {
                string callbackID = itemConfig.itemCallbackList[j].callbackID;
                List<PanelEventCallbackInstance> instanceList;
                if (m_ItemCallbackInstanceList.TryGetValue(callbackID, out instanceList))
                {
                    for (int i = 0; i < instanceList.Count; i++)
                    {
                        instanceList[i].eventCallbackExtra = null;
                    }
                    instanceList.Clear();
                }
            }
        }
        // destroy item instance
        List<GameObject> goList = m_PanelItemInstanceList[index];
        // A null slot belongs to a config without a prefab, whose children are not destroyed here;
        // an empty list means nothing was spawned.
        if (goList == null || goList.Count <= 0)
        {
            return;
        }
        // immediateDestroy is a static flag on the factory, shared by all callers, so it is set to
        // the item config's value only for this loop and restored afterwards.
        bool oldValue = AssetGameObjectFactory.immediateDestroy;
        AssetGameObjectFactory.immediateDestroy = itemConfig.itemImmediateDestroy;
        AssetService assetService = m_PanelService.GetAssetService();
        for (int i = 0; i < goList.Count; i++)
        {
            GameObject goItem = goList[i];
            // Clearing the name and unparenting take the object out of the item root's children
            // and name lookups at once, whatever the asset service does with it afterwards.
            if (immediate && goItem != null)
            {
                goItem.transform.name = string.Empty;
                goItem.transform.parent = null;
            }
            assetService.DestroyAssetInstance<GameObject>(goItem);
        }
        // Emptying the list means the next SetPanelItem starts appending to an empty set of
        // spawned items.
        goList.Clear();
        AssetGameObjectFactory.immediateDestroy = oldValue;
    }

    /// <summary>
    /// Splits a mixed argument list into modifier blocks and plain widget values. A block starts
    /// with a string beginning with '%' and runs up to the next such string; "%widget" sends its
    /// first argument to SetPanelWidget and "%item" sends one argument per item config to
    /// SetPanelItem. Arguments that are not consumed by the last block, or all arguments when the
    /// first one is not a modifier, go to SetPanelAllWidget. Example: ["hello", 3] goes entirely to
    /// SetPanelAllWidget.
    /// </summary>
    public void SetPanelContent(params object[] args)
    {
        if (args == null || args.Length <= 0)
        {
            return;
        }

        // offset points at the next modifier, or after a modifier at its first argument; blockSize
        // ends up one past the current block. After the loop blockSize marks where plain arguments
        // start, and it stays 0 when no modifier was found.
        int offset = 0;
        int blockSize = 0;
        while (offset < args.Length && args[offset] != null)
        {
            string modifier = args[offset].ToString();
            // Only the first argument can fail this test: each block ends at the next '%' argument
            // or at the end, so later iterations always start on a modifier.
            if (modifier == string.Empty || modifier[0] != '%')
                break;
            offset++;
            blockSize = offset;
            // Scans forward to the next argument whose text starts with '%'. Null arguments are
            // counted as part of the block and do not end it.
            for (; blockSize < args.Length; blockSize++)
            {
                if (args[blockSize] != null)
                {
                    string argText = args[blockSize].ToString();
                    if (argText[0] == '%')
                    {
                        break;
                    }
                }
            }
            // A modifier followed directly by another modifier, or by nothing, has an empty block
            // and is skipped without a log.
            if (blockSize > offset)
            {
                int blockCount = blockSize - offset;
                int maxIndex = blockCount;
                if(modifier == "%widget")
                {
                    // "%widget" consumes only one argument, so maxIndex is 1 and any further
                    // arguments in its block are left over.
                    maxIndex = 1;
                    if (blockCount < maxIndex)
                        maxIndex = blockCount;
                    if (maxIndex > 0)
                    {
                        // A Lua table is read by key for each widget value name; any other object
                        // is read through its public fields by reflection in
                        // SetPanelWidgetInternal.
                        LuaTable argsLua = args[offset] as LuaTable;
                        if(argsLua != null)
                        {
                            SetPanelWidget(argsLua, null);
                        }
                        else
                        {
                            SetPanelWidget(null, args[offset]);
                        }
                    }
                } else if(modifier == "%item")
                {
                    // "%item" consumes at most one argument per item config, so argument i of the
                    // block fills item config i; extra arguments are left over.
                    maxIndex = m_PanelData.panelConfig.itemConfig.Length;
                    if (blockCount < maxIndex)
                        maxIndex = blockCount;
                    if (maxIndex > 0)
                    {
                        for (int i = 0; i < maxIndex; i++)
                        {
                            LuaTable argsLua = args[offset + i] as LuaTable;
                            if(argsLua != null)
                            {
                                // Counts consecutive tables in the Lua array part starting at key
                                // 1. Example: {t1, t2, t3} stops at key 4, leaving itemArgsCount
                                // at 4 and giving three item entries. A table with no entry at key
                                // 1 fills nothing for that item config.
                                int itemArgsCount = 1;
                                for(; ; itemArgsCount++)
                                {
                                    LuaTable itemLua = argsLua.Get<int, LuaTable>(itemArgsCount);
                                    if (itemLua == null)
                                        break;
                                }
                                if(itemArgsCount > 1)
                                {
                                    LuaTable[] itemArgsLua = new LuaTable[itemArgsCount - 1];
                                    for(int j = 1; j < itemArgsCount; j++)
                                    {
                                        itemArgsLua[j - 1] = argsLua.Get<int, LuaTable>(j);
                                    }
                                    // Items are always filled with reposition on, so any scroll
                                    // view around the item root is reset before and after filling.
                                    SetPanelItem(i, true, itemArgsLua);
                                }
                            } else
                            {
                                // A C# caller passes an object[] with one element per item; each
                                // element is read by reflection like a "%widget" object.
                                object[] argsItem = args[offset + i] as object[];
                                if(argsItem != null)
                                {
                                    SetPanelItem(i, true, null, argsItem);
                                }
                                else
                                {
                                    Debug.LogErrorFormat("item modifier only accept object[] param, type:{0} panel:{1}", args[offset + i].GetType().ToString(), m_PanelData.panelConfig.panelID);
                                } 
                            }
                        }
                    }
                } else
                {
                    Debug.LogErrorFormat("invalid modifier, {0} panel:{1}", modifier, m_PanelData.panelConfig.panelID);
                }
                // Unused arguments are handed on only when this block reaches the end of args:
                // blockSize is moved back by their count. Example: ["%widget", tbl, "a", "b"]
                // gives blockCount 3 and maxIndex 1, so blockSize drops from 4 to 2 and ["a", "b"]
                // go to SetPanelAllWidget. Unused arguments of a block followed by another
                // modifier are dropped.
                offset = blockSize;
                if(blockSize >= args.Length && maxIndex < blockCount)
                {
                    blockSize -= blockCount - maxIndex;
                }
            }
        }
        // blockSize equal to args.Length means every argument was used by blocks, so
        // SetPanelAllWidget is not called.
        if (blockSize > 0)
        {
            if (blockSize < args.Length)
            {
                object[] tempArgs = new object[args.Length - blockSize];
                Array.Copy(args, blockSize, tempArgs, 0, tempArgs.Length);
                SetPanelAllWidget(tempArgs);
            }
        }
        else
        {
            // No leading modifier, so the whole list is treated as positional widget values.
            SetPanelAllWidget(args);
        }
    }

    /// <summary>
    /// Fills every top-level widget of the panel from either a Lua table or a plain object; each
    /// widget reads its values by the names in its valueList. argsStruct must be non-null when
    /// argsLua is null.
    /// </summary>
    public void SetPanelWidget(LuaTable argsLua, System.Object argsStruct)
    {
        SetPanelWidgetInternal(null, m_PanelData.panelConfig.widgetConfig, argsLua, argsStruct);
    }

    /// <summary>
    /// Sends args directly to one widget config; an index past the end is ignored.
    /// </summary>
    public void SetPanelPerWidget(int index, params System.Object[] args)
    {
        if (index >= m_PanelData.panelConfig.widgetConfig.Length)
            return;
        SetPanelPerWidgetInternal(null, m_PanelData.panelConfig.widgetConfig[index], args);
    }

    /// <summary>
    /// Sets the panel all widget, all data will be supplied
    /// </summary>
    /// <param name="args">Arguments.</param>
    public void SetPanelAllWidget(params System.Object[] args)
    {
        // Deals positional arguments out in widget-config order, each widget taking as many
        // consecutive arguments as its valueList has names. Example: widgets A (two names), B (no
        // valueList) and C (one name) with ["x", "y", "z"] give A ["x", "y"], B null and C ["z"].
        // A widget needing more arguments than remain gets null and leaves them for later widgets:
        // with only ["x"], A gets null and C gets ["x"].
        PanelWidgetConfig[] widgetConfigList = m_PanelData.panelConfig.widgetConfig;
        if (widgetConfigList == null)
        {
            return;
        }

        int offset = 0;
        int count = (args != null ? args.Length : 0);
        object[] widgetData = null;
        for (int i = 0; i < widgetConfigList.Length; i++)
        {
            PanelWidgetConfig widgetConfig = widgetConfigList[i];
            string[] valueList = widgetConfig.valueList;
            if (valueList != null && count >= valueList.Length)
            {
                // The buffer is reused and only grows, so a widget with fewer names may also
                // receive leftover values from an earlier widget after its own; string.Format
                // ignores unused arguments.
                if (widgetData == null || widgetData.Length < valueList.Length)
                    widgetData = new object[valueList.Length];
                Array.Copy(args, offset, widgetData, 0, valueList.Length);
                offset += valueList.Length;
                count -= valueList.Length;
            }
            else
            {
                widgetData = null;
            }
            SetPanelPerWidgetInternal(null, widgetConfig, widgetData);
        }
    }
        
    /// <summary>
    /// Reads each widget's values by name, either by string key from the Lua table or from a public
    /// field of argsStruct found by reflection, then applies them to the widget under targetObject
    /// (the panel root when null). A Lua table takes precedence when both are given.
    /// </summary>
    void SetPanelWidgetInternal(Transform targetObject, PanelWidgetConfig[] widgetList, LuaTable argsLua, object argsStruct)
    {
        if (widgetList == null)
        {
            return;
        }

        Type structType = (argsLua == null ? argsStruct.GetType() : null);
        object[] argsWidget = null;
        for (int i = 0; i < widgetList.Length; i++)
        {
            PanelWidgetConfig widgetConfig = widgetList[i];
            // A widget without valueList reuses the previous widget's buffer unchanged;
            // SetPanelPerWidgetInternal ignores args for such a widget, so the stale values have
            // no effect.
            if (widgetConfig.valueList != null)
            {
                if (argsWidget == null || argsWidget.Length < widgetConfig.valueList.Length)
                    argsWidget = new object[widgetConfig.valueList.Length];
                for (int j = 0; j < widgetConfig.valueList.Length; j++)
                {
                    if (structType != null)
                    {
                        System.Reflection.FieldInfo fieldInfo = structType.GetField(widgetConfig.valueList[j]);
                        argsWidget[j] = fieldInfo.GetValue(argsStruct);
                    }
                    else
                    {
                        argsWidget[j] = argsLua.Get<object>(widgetConfig.valueList[j]);
                    }
                }
            }
            SetPanelPerWidgetInternal(targetObject, widgetConfig, argsWidget);
        }
    }

    /// <summary>
    /// Applies one widget update. The value is derived first: with a valueFormat (except for
    /// position and size widgets) it is the format filled with args, or the bare format when no
    /// values were given; otherwise it is args[0] as text, or as a raw object for position, size
    /// and rect widgets. If neither value is produced, nothing changes. A rect widget with a
    /// valueFormat gets only a string, so its raw table is never used.
    /// </summary>
    void SetPanelPerWidgetInternal(Transform targetObject, PanelWidgetConfig widgetConfig, object[] args)
    {
        PanelConfig panelConfig = m_PanelData.panelConfig;
        if (targetObject == null)
        {
            // A null target means a top-level widget, resolved from the panel root; item widgets
            // pass their item object.
            targetObject = m_PanelSelfObject.transform;
        }
        Transform target = GetPanelWidgetObjectInternal(targetObject, widgetConfig.widgetName);
        if (target == null)
        {
            Debug.LogErrorFormat("widget not found, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
            return;
        }
        string valueData = null;
        object valueDataExt = null;
        if (widgetConfig.valueFormat != null && widgetConfig.widgetTypeValue != PanelWidgetType.PANEL_WIDGET_POS && widgetConfig.widgetTypeValue != PanelWidgetType.PANEL_WIDGET_SIZE)
        {
            if (widgetConfig.valueList != null && args != null && args[0] != null)
            {
                // string.Format receives the whole args array. Example: format "{0}/{1}" with [3,
                // 10] gives "3/10"; a placeholder beyond the array length makes string.Format
                // throw a FormatException.
                valueData = string.Format(widgetConfig.valueFormat, args);
            }
            else
            {
                valueData = widgetConfig.valueFormat;
            }
        }
        else if (widgetConfig.valueList != null && widgetConfig.valueList.Length > 0 && 
            args != null && args[0] != null)
        {
            if (widgetConfig.widgetTypeValue == PanelWidgetType.PANEL_WIDGET_POS ||
                widgetConfig.widgetTypeValue == PanelWidgetType.PANEL_WIDGET_SIZE ||
                widgetConfig.widgetTypeValue == PanelWidgetType.PANEL_WIDGET_RECT)
            {
                valueDataExt = args[0];
            }
            else
            {
                valueData = args[0].ToString();
            }
        }
        if (valueData != null || valueDataExt != null)
        {
            switch (widgetConfig.widgetTypeValue)
            {
                case PanelWidgetType.PANEL_WIDGET_NAME:
                    if (target.gameObject != null)
                    {
                        target.gameObject.name = valueData;
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_TEXT:
                    {
                        // Needs a UITextList on the widget and a UILabel on it or a child. The
                        // list is cleared before the single value is added, so it shows only the
                        // latest value; if either component is missing nothing happens and no
                        // error is logged.
                        UITextList textList = target.GetComponent<UITextList>();
                        UILabel textLabel = target.GetComponentInChildren<UILabel>();
                        if(textList != null && textLabel != null)
                        {
                            textList.Clear();
                            textLabel.text = valueData;
                            textList.Add(valueData);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_LABEL:
                    {
                        UILabel label = target.GetComponent<UILabel>();
                        if (label != null)
                        {
                            // text pivot adjust
                            if (widgetConfig.textPivot != 0)
                            {
                                // textPivot holds two digits, tens for the column and units for
                                // the row. Digits 1 to 3 select left/center/right and
                                // top/middle/bottom, and 0 means the middle one; each digit must
                                // stay within 0 to 3. Example: 31 gives column 2, row 0, TopRight;
                                // 23 gives column 1, row 2, Bottom; 10 gives column 0, row 1,
                                // Left.
                                int column = widgetConfig.textPivot / 10;
                                int row = widgetConfig.textPivot % 10;
                                column = (column == 0 ? 1 : column - 1);
                                row = (row == 0 ? 1 : row - 1);
                                // The local position is saved and restored around the pivot
                                // change, so changing the pivot leaves the transform's local
                                // position as it was.
                                Vector3 orgPos = label.transform.localPosition;
                                label.pivot = m_PivotValueMap[column, row];
                                label.transform.localPosition = orgPos;
                            }

                            // set text
                            if (widgetConfig.textFitWidth && widgetConfig.textInitHeight == 0)
                                widgetConfig.textInitHeight = label.height;
                            // Ellipsis trimming: UpdateNGUIText loads this label's font settings
                            // so CalculatePrintedSize measures correctly, then one character is
                            // removed per pass and "..." appended until the printed width fits the
                            // label width or one character remains. Example: a too-wide "Hello
                            // World" tries "Hello Worl...", then "Hello Wor...", and so on. Text
                            // that already fits is left as it is.
                            if (label.overflowMethod == UILabel.Overflow.ClampContent && label.overflowEllipsis)
                            {
                                label.UpdateNGUIText();
                                string textResult = valueData;
                                int length = valueData.Length;
                                while (NGUIText.CalculatePrintedSize(textResult).x > label.width && length > 1)
                                {
                                    length--;
                                    textResult = valueData.Substring(0, length) + "...";
                                }
                                if(length > 0 && length != valueData.Length)
                                    valueData = textResult;
                            }
                            label.text = valueData;
                            if(widgetConfig.textFitWidth)
                            {
                                // With fit width, a label that still fits its starting height
                                // after the text is set is switched from resize-height to free
                                // resizing, so it sizes to its content; this code never switches
                                // it back.
                                if(label.overflowMethod == UILabel.Overflow.ResizeHeight)
                                {
                                    if(label.height <= widgetConfig.textInitHeight)
                                        label.overflowMethod = UILabel.Overflow.ResizeFreely;
                                }
                                else
                                {
                                    Debug.LogErrorFormat("fit width only support overflow with resize height, panel:{0} widget:{1}", m_PanelData.panelConfig.panelID, widgetConfig.widgetName);
                                }
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("widget is not label, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_SPRITE:
                    {
                        UISprite sprite = target.GetComponent<UISprite>();
                        if (sprite != null)
                        {
                            // Explicit non-zero sizes in the config override the sprite size; with
                            // both sizes zero the sprite is made pixel perfect and its transform
                            // scale is put back afterwards.
                            sprite.spriteName = valueData;
                            if (widgetConfig.spriteWidth != 0 || widgetConfig.spriteHeight != 0)
                            {
                                if (widgetConfig.spriteWidth != 0)
                                    sprite.width = widgetConfig.spriteWidth;
                                if (widgetConfig.spriteHeight != 0)
                                    sprite.height = widgetConfig.spriteHeight;
                            }
                            else
                            {
                                Vector3 orgScale = target.localScale;
                                sprite.MakePixelPerfect();
                                target.localScale = orgScale;
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("widget is not sprite, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_SPRITE_FILL:
                    {
                        UISprite sprite = target.GetComponent<UISprite>();
                        // The fill amount is applied only to a sprite of filled type; the value is
                        // parsed as a double and cast to float.
                        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
                        {
                            double fillValue;
                            if (Double.TryParse(valueData, out fillValue))
                            {
                                sprite.fillAmount = (float)fillValue;
                            }
                            else
                            {
                                Debug.LogErrorFormat("fill value is not number, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not sprite or type is not filled, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_ATLAS:
                    {
                        UISprite sprite = target.GetComponent<UISprite>();
                        if (sprite != null)
                        {
                            // The atlas is looked up by name through the panel service and
                            // assigned only when it differs from the sprite's current atlas.
                            UIAtlas atlas = m_PanelService.GetPanelAtlas(valueData);
                            if (atlas != null)
                            {
                                if(atlas != sprite.atlas)
                                {
                                    sprite.atlas = atlas;
                                }
                            }
                            else
                            {
                                Debug.LogErrorFormat("ui atlas not found, {0} widget:{1} panel:{2}", valueData, widgetConfig.widgetName, panelConfig.panelID);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("widget is not sprite, cannot set atlas, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_TEXTURE:
                    {
                        UITexture texture = target.GetComponent<UITexture>();
                        if (texture != null)
                        {
                            // The texture is looked up by name through the panel service; when it
                            // is not found, the current texture is kept.
                            Texture2D tex = m_PanelService.GetPanelTexture(valueData);
                            if(tex != null)
                            {
                                texture.mainTexture = tex;
                            }
                            else
                            {
                                Debug.LogErrorFormat("ui texture not found, {0} widget:{1} panel:{2}", valueData, widgetConfig.widgetName, panelConfig.panelID);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("widget is not texture, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_PROGRESS:
                    {
                        UIProgressBar progress = target.GetComponent<UIProgressBar>();
                        if (progress != null)
                        {
                            float value = 0.0F;
                            // float.TryParse uses the current culture, so the decimal separator of
                            // the text must match it.
                            if (float.TryParse(valueData, out value))
                            {
                                progress.value = value;
                            }
                            else
                            {
                                Debug.LogErrorFormat("value is not float, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("widget is not progress bar, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_ACTIVE:
                    {
                        // Without valueTarget, an integer above zero or a Boolean "true" (any
                        // case) activates the object, and zero, a negative number or "false" hides
                        // it. With valueTarget, the value is lower-cased and compared exactly, so
                        // valueTarget must be lower case to match. Example: "Open" against "open"
                        // activates. An unparsable value logs and leaves the state unchanged.
                        if (widgetConfig.valueTarget == null || widgetConfig.valueTarget.Length == 0)
                        {
                            int onOff = 0;
                            if (!Int32.TryParse(valueData, out onOff))
                            {
                                bool state = false;
                                if (Boolean.TryParse(valueData, out state))
                                {
                                    onOff = (state ? 1 : 0);
                                }
                                else
                                {
                                    Debug.LogErrorFormat("value not valid, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                                    break;
                                }
                            }
                            target.gameObject.SetActive(onOff > 0);
                        }
                        else
                        {
                            valueData = valueData.ToLower();
                            target.gameObject.SetActive(valueData == widgetConfig.valueTarget);
                        }
                    }
                    break;
                // Enable and disable share the same decoding as active; disable then inverts the
                // result. Example: disable with "1" turns interaction off. The state is applied to
                // every BoxCollider and UIButton on the target and its active descendants, and
                // buttons are switched at once to their normal or disabled look.
                case PanelWidgetType.PANEL_WIDGET_ENABLE:
                case PanelWidgetType.PANEL_WIDGET_DISABLE:
                    {
                        bool enableState = false;
                        if (widgetConfig.valueTarget == null || widgetConfig.valueTarget.Length == 0)
                        {
                            int onOff = 0;
                            if (!Int32.TryParse(valueData, out onOff))
                            {
                                bool state = false;
                                if (Boolean.TryParse(valueData, out state))
                                {
                                    onOff = (state ? 1 : 0);
                                }
                                else
                                {
                                    Debug.LogErrorFormat("value not valid, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                                    break;
                                }
                            }
                            enableState = onOff > 0;
                        }
                        else
                        {
                            valueData = valueData.ToLower();
                            enableState = valueData == widgetConfig.valueTarget;
                        }
                        if (widgetConfig.widgetTypeValue == PanelWidgetType.PANEL_WIDGET_DISABLE)
                        {
                            enableState = !enableState;
                        }
                        BoxCollider[] colliderList = target.GetComponentsInChildren<BoxCollider>();
                        if (colliderList != null && colliderList.Length > 0)
                        {
                            for (int i = 0; i < colliderList.Length; i++)
                            {
                                colliderList[i].enabled = enableState;
                            }
                        }
                        UIButton[] buttonList = target.GetComponentsInChildren<UIButton>();
                        if (buttonList != null && buttonList.Length > 0)
                        {
                            for (int i = 0; i < buttonList.Length; i++)
                            {
                                buttonList[i].enabled = enableState;
                                buttonList[i].SetState((enableState ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled), true);
                            }
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_DEPTH:
                    {
                        UIWidget widget = target.GetComponent<UIWidget>();
                        if (widget != null)
                        {
                            int depth = 0;
                            if (Int32.TryParse(valueData, out depth))
                            {
                                widget.depth = depth;
                            }
                            else
                            {
                                Debug.LogErrorFormat("value is not integer, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not ui widget, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_ROT:
                    {
                        double angle = 0;
                        if (Double.TryParse(valueData, out angle))
                        {
                            // Only the z angle is replaced, in degrees; x and y keep their current
                            // values.
                            target.localEulerAngles = new Vector3(target.localEulerAngles.x, target.localEulerAngles.y, (float)angle);
                        } else
                        {
                            Debug.LogErrorFormat("value is not number, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_SCALE:
                    {
                        double sc;
                        if (Double.TryParse(valueData, out sc))
                        {
                            float v = (float)sc;
                            // One number scales all three axes equally.
                            target.localScale = new Vector3(v, v, v);
                        }
                        else
                        {
                            Debug.LogErrorFormat("value is not number, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_SORT:
                    {
                        UIPanel panel = target.GetComponent<UIPanel>();
                        if (panel != null)
                        {
                            int depth = 0;
                            if (Int32.TryParse(valueData, out depth))
                            {
                                // The same value goes to both the sorting order and the panel
                                // depth.
                                panel.sortingOrder = depth;
                                panel.depth = depth;
                            }
                            else
                            {
                                Debug.LogErrorFormat("value is not integer, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not ui panel, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_POS:
                    {
                        // A Lua table gives {x, y, scale}. Only entries that arrive as double are
                        // used: a missing or non-double x or y keeps the current coordinate, and a
                        // double third entry sets a uniform scale. Example: {120.5, nil, 2.0}
                        // moves x to 120.5, keeps y and scales by 2. The resulting z position is
                        // always 0.
                        LuaTable valueTable = valueDataExt as LuaTable;
                        if (valueTable != null)
                        {
                            object valuex = valueTable.Get<int, object>(1);
                            object valuey = valueTable.Get<int, object>(2);
                            if (valuex != null || valuey != null)
                            {
                                double posx = (valuex != null && valuex is double ? (double)valuex : target.localPosition.x);
                                double posy = (valuey != null && valuey is double ? (double)valuey : target.localPosition.y);
                                target.localPosition = new Vector3((float)posx, (float)posy);
                            }
                            object valuez = valueTable.Get<int, object>(3); // scale zoom
                            if (valuez != null && valuez is double)
                            {
                                float scale = (float)(double)valuez;
                                target.localScale = new Vector3(scale, scale, scale);
                            }
                        }
                        else if(valueDataExt is Vector3)
                        {
                            // For a Vector3, z is not a depth but a uniform scale, applied only
                            // when positive.
                            Vector3 pos = (Vector3)valueDataExt;
                            target.localPosition = new Vector3(pos.x, pos.y);
                            if(pos.z > 0F)
                            {
                                target.localScale = new Vector3(pos.z, pos.z, pos.z);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("value is not valid pos value, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueDataExt);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_SIZE:
                    {
                        UIWidget widget = target.GetComponent<UIWidget>();
                        if (widget != null)
                        {
                            LuaTable valueTable = valueDataExt as LuaTable;
                            if (valueTable != null)
                            {
                                object valuewidth = valueTable.Get<int, object>(1);
                                object valueheight = valueTable.Get<int, object>(2);
                                if (valuewidth != null && valuewidth is double)
                                {
                                    // Sizes are truncated toward zero when cast, so 99.7 becomes
                                    // 99; a non-double entry leaves that dimension unchanged.
                                    widget.width = (int)((double)valuewidth);
                                }
                                if (valueheight != null && valueheight is double)
                                {
                                    widget.height = (int)((double)valueheight);
                                }
                            }
                            else if (valueDataExt is Vector2)
                            {
                                Vector2 size = (Vector2)valueDataExt;
                                widget.width = (int)size.x;
                                widget.height = (int)size.y;
                            }
                            else
                            {
                                Debug.LogErrorFormat("size value not valid, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueDataExt);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("widget is null, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_RECT:
                    {
                        UIPanel panel = target.GetComponent<UIPanel>();
                        if (panel != null)
                        {
                            LuaTable valueTable = valueDataExt as LuaTable;
                            if (valueTable != null)
                            {
                                object valueLeft = valueTable.Get<int, object>(1);
                                object valueTop = valueTable.Get<int, object>(2);
                                object valueRight = valueTable.Get<int, object>(3);
                                object valueBottom = valueTable.Get<int, object>(4);
                                // All four entries must be doubles; they are passed to SetRect in
                                // table order.
                                if(valueLeft != null && valueLeft is double &&
                                    valueTop != null && valueTop is double &&
                                    valueRight != null && valueRight is double &&
                                    valueBottom != null && valueBottom is double)
                                {
                                    panel.SetRect((float)(double)valueLeft, (float)(double)valueTop, (float)(double)valueRight, (float)(double)valueBottom);
                                }
                                else
                                {
                                    Debug.LogErrorFormat("rect lua value not valid , widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueDataExt);
                                }
                            } else if(valueDataExt is Vector4)
                            {
                                Vector4 rect = (Vector4)valueDataExt;
                                panel.SetRect(rect.x, rect.y, rect.z, rect.w);
                            }
                            else
                            {
                                Debug.LogErrorFormat("rect value is valid, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueDataExt);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("widget is not panel, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_COLOR:
                    {
                        UIWidget widget = target.GetComponent<UIWidget>();
                        if (widget != null)
                        {
                            int colorIndex = 0;
                            if (Int32.TryParse(valueData, out colorIndex))
                            {
                                // The value is an index into the panel config's colorList; an
                                // index outside the list logs and leaves the color unchanged.
                                if (colorIndex >= 0 && colorIndex < panelConfig.colorList.Length)
                                    widget.color = panelConfig.colorList[colorIndex];
                                else
                                {
                                    Debug.LogErrorFormat("invalid color index, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                                }
                            }
                            else
                            {
                                Debug.LogErrorFormat("value is not integer, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not ui widget, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_WEB_IMAGE:
                    {
                        UITexture texture = target.GetComponent<UITexture>();
                        if(texture != null)
                        {
                            // A PanelWebFace is added to the texture widget on first use and
                            // reused afterwards; the value and the config's valueTarget are handed
                            // to its download.
                            PanelWebFace webFace = target.GetComponent<PanelWebFace>();
                            if(webFace == null)
                            {
                                webFace = target.gameObject.AddComponent<PanelWebFace>();
                            }
                            webFace.StartDownloadImage(valueData, widgetConfig.valueTarget);
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not texture widget, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_WEB_IMAGE_RESET:
                    {
                        UITexture texture = target.GetComponent<UITexture>();
                        if(texture != null)
                        {
                            // Unlike the plain web image, the current texture is cleared before
                            // the download starts.
                            texture.mainTexture = null;
                            PanelWebFace webFace = target.GetComponent<PanelWebFace>();
                            if(webFace == null)
                            {
                                webFace = target.gameObject.AddComponent<PanelWebFace>();
                            }
                            webFace.StartDownloadImage(valueData, widgetConfig.valueTarget);
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not texture widget, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_FONT_SIZE:
                    {
                        UILabel label = target.GetComponent<UILabel>();
                        if (label != null)
                        {
                            int size = 0;
                            if (Int32.TryParse(valueData, out size))
                            {
                                // Only sizes above zero are applied; zero or negative sizes are
                                // refused with a log.
                                if (size > 0)
                                {
                                    label.fontSize = size;
                                }
                                else
                                {
                                    Debug.LogErrorFormat("invalid font size value, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                                }
                            }
                            else
                            {
                                Debug.LogErrorFormat("value is not integer, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not ui label, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_FONT:
                    {
                        UILabel label = target.GetComponent<UILabel>();
                        if (label != null)
                        {
                            UIFont uifont = m_PanelService.GetPanelUIFont(valueData);
                            if (uifont != null)
                            {
                                // The font is assigned only when it differs from the label's
                                // current bitmap font.
                                if(uifont != label.bitmapFont)
                                {
                                    label.bitmapFont = uifont;
                                }
                            }
                            else
                            {
                                Debug.LogErrorFormat("ui font not found, {0} widget:{1} panel:{2}", valueData, widgetConfig.widgetName, panelConfig.panelID);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not ui label, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_ALPHA:
                    {
                        UIWidget widget = target.GetComponent<UIWidget>();
                        // Falls back to the first UIWidget among the children when the target has
                        // none itself.
                        if (widget == null)
                            widget = target.GetComponentInChildren<UIWidget>();
                        if (widget != null)
                        {
                            double fvalue;
                            if (Double.TryParse(valueData, out fvalue))
                            {
                                float alpha = (float)fvalue;
                                // Zero or negative alpha is refused with a log, so this widget
                                // type cannot fully hide a widget.
                                if (alpha > 0F)
                                {
                                    widget.alpha = alpha;
                                }
                                else
                                {
                                    Debug.LogErrorFormat("invalid alpha value, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                                }
                            }
                            else
                            {
                                Debug.LogErrorFormat("value is not number, widget:{0} panel:{1} value:{2}", widgetConfig.widgetName, panelConfig.panelID, valueData);
                            }
                        }
                        else
                        {
                            Debug.LogErrorFormat("object is not ui widget, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                        }
                    }
                    break;
                case PanelWidgetType.PANEL_WIDGET_CLEAR_ACTORCHILD:
                    {
                        Transform actorRoot = target.transform;
                        // Always takes the first child and unparents it before destroying it, so
                        // childCount drops each pass even if the destroy is deferred; without the
                        // unparent the same child would stay first.
                        while (actorRoot.childCount > 0)
                        {
                            Transform actorChild = actorRoot.GetChild(0);
                            if (actorChild != null)
                            {
                                actorChild.parent = null;
                                m_PanelService.GetAssetService().DestroyAssetInstance<GameObject>(actorChild.gameObject);
                            }
                        }
                    }
                    break;
                default:
                    Debug.LogErrorFormat("invalid item widget type, widget:{0} panel:{1}", widgetConfig.widgetName, panelConfig.panelID);
                    break;
            }
        }
    }

    // item widget name can't the same with its child widget
    public void SetPanelItem(int index, bool reposition, LuaTable[] argsLua, params object[] args)
    {
        // Fills item config index with entries, loading the item prefab asset first when needed.
        // Both the asset slot and the item config must exist for index. A config without a prefab
        // fills existing children and needs no asset. New items are appended; spawned items from
        // earlier calls stay unless ClearPanelItem is called first.
        if (m_PanelData.panelAssetData.panelItemAsset == null || index >= m_PanelData.panelAssetData.panelItemAsset.Length) {
            Debug.LogErrorFormat("null item asset list, panel:{0}", m_PanelData.panelConfig.panelID);
            return;
        }
        if (m_PanelData.panelConfig.itemConfig == null || index >= m_PanelData.panelConfig.itemConfig.Length)
        {
            Debug.LogErrorFormat("no item config data, panel:{0} index:{1}", m_PanelData.panelConfig.panelID, index);
            return;
        }
        if (m_PanelData.panelAssetData.panelItemAsset[index] == null) {
            PanelItemConfig itemConfig = m_PanelData.panelConfig.itemConfig[index];
            if (itemConfig.itemPrefab != null) {
                // use template to load asset item
                if (itemConfig.itemAsyncLoad)
                {
                    m_PanelService.GetAssetService().LoadAsset(
                        itemConfig.itemPrefab,
                        m_PanelData.panelAssetData.panelGroupIndex,
                        true,
                        (AssetData assetData) =>
                        {
                            LoadPanelItemCallback(index, assetData, reposition, argsLua, args);
                        }
                    );
                }
                else
                {
                    // A synchronous load stores the asset in the shared slot, so later calls for
                    // this index skip loading.
                    m_PanelData.panelAssetData.panelItemAsset[index] = m_PanelService.GetAssetService().LoadAsset(
                            itemConfig.itemPrefab,
                            m_PanelData.panelAssetData.panelGroupIndex, 
                            false,
                            null
                        );
                }
                // When the slot is still empty here, as after a pending asynchronous load or a
                // failed synchronous one, the fill is left to the load callback or abandoned.
                if (m_PanelData.panelAssetData.panelItemAsset[index] == null) {
                    return;
                }
            }
        }
        SetPanelItemInternal(index, reposition, argsLua, args);
    }

    /// <summary>
    /// Completion of the asynchronous item load: stores the asset so later SetPanelItem calls skip
    /// the load, then fills the items with the arguments captured at request time.
    /// </summary>
    void LoadPanelItemCallback(int index, AssetData assetData, bool reposition, LuaTable[] argsLua, object[] args)
    {
        m_PanelData.panelAssetData.panelItemAsset[index] = assetData;
        SetPanelItemInternal(index, reposition, argsLua, args);
    }

    /// <summary>
    /// Creates or picks one item per data entry, applies the item's widget values relative to the
    /// item, and hooks the item callbacks. The Lua array wins over args when both are given.
    /// Afterwards a UIGrid on the item root is repositioned, and with reposition set the scroll
    /// view is reset before and after filling.
    /// </summary>
    void SetPanelItemInternal(int index, bool reposition, LuaTable[] argsLua, object[] args)
    {
        if ((argsLua == null || argsLua.Length <= 0) && (args == null || args.Length <= 0))
            return;
        PanelConfig panelConfig = m_PanelData.panelConfig;
        // The empty-input case above returns silently; here data exists but its first entry is
        // null, which is logged as an error.
        if((argsLua == null || argsLua.Length <= 0 || argsLua[0] == null) && (args == null || args.Length <= 0 || args[0] == null))
        {
            Debug.LogErrorFormat("null item data, panel:{0}", panelConfig.panelID);
            return;
        }
        PanelItemConfig itemConfig = panelConfig.itemConfig[index];
        GameObject itemRootObject = GetPanelChildObject(itemConfig.itemRoot);
        if (itemRootObject == null)
        {
            Debug.LogErrorFormat("item root not found, root:{0} panel:{1}", itemConfig.itemRoot, panelConfig.panelID);
            return;
        }
        UIScrollView scrollView = null;
        if (reposition)
        {
            // The scroll view is searched on the root's parent first and then on the root itself.
            if(itemRootObject.transform.parent != null)
                scrollView = itemRootObject.transform.parent.gameObject.GetComponent<UIScrollView>();
            if(scrollView == null)
                scrollView = itemRootObject.GetComponent<UIScrollView>();
            if (scrollView != null)
            {
                scrollView.ResetPosition();
            }
        }
        PanelWidgetConfig[] itemWidgetConfig = itemConfig.itemWidgetList;
        // The number of items created equals the number of data entries; null entries are logged
        // and skipped, but their position still counts toward the item name and index.
        int maxCount = (argsLua != null ? argsLua.Length : args.Length);
        for (int i = 0; i < maxCount; i++)
        {
            if (argsLua != null)
            {
                if (argsLua[i] == null)
                {
                    Debug.LogErrorFormat("null item lua data, index:{0} panel:{1}", i, panelConfig.panelID);
                    continue;
                }
            } else if (args[i] == null)
            {
                Debug.LogErrorFormat("null item data, index:{0} panel:{1}", i, panelConfig.panelID);
                continue;
            }
            Transform target = null;
            if (itemConfig.itemPrefab != null)
            {
                GameObject goItem = m_PanelService.GetAssetService().CreateAssetInstance<GameObject>(m_PanelData.panelAssetData.panelItemAsset[index], null);
                if (goItem == null)
                {
                    Debug.LogErrorFormat("item instance create failure, item:{0} panel:{1}", itemConfig.itemPrefab, panelConfig.panelID);
                    // A failed instance creation ends the whole fill, so the remaining entries,
                    // the grid reposition and the scroll reset are skipped.
                    return;
                }
                // Recorded so that ClearPanelItem destroys it later; the slot is non-null because
                // this config has a prefab.
                m_PanelItemInstanceList[index].Add(goItem);
                // Names restart from 0 on each call, so with prefab "ShopItem" the third entry
                // becomes "ShopItem2", and appended items can repeat names from earlier calls.
                goItem.name = itemConfig.itemPrefab + i;
                // The layer is copied from the root for the item object only; its children keep
                // the layers they have in the prefab.
                goItem.layer = itemRootObject.layer;
                target = goItem.transform;
                target.parent = itemRootObject.transform;
                target.localPosition = Vector3.zero;
                target.localRotation = Quaternion.identity;
                target.localScale = Vector3.one;
            }
            else
            {
                // Static items reuse existing children by position; data entries beyond the child
                // count are ignored.
                if (i >= itemRootObject.transform.childCount)
                    break;
                target = itemRootObject.transform.GetChild(i);
            }
            if (argsLua == null)
            {
                // A C# entry is read through its public fields by reflection, one field per name
                // in the item widget's valueList.
                SetPanelWidgetInternal(target, itemWidgetConfig, null, args[i]);
            } else
            {
                SetPanelWidgetInternal(target, itemWidgetConfig, argsLua[i], null);
            }
            SetupItemCallback(itemConfig, target, i);
        }
        UIGrid grid = itemRootObject.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
        // auto reposition for scroll view
        if (reposition && scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Shows a web view on the panel root. A null url or rect falls back to the config's webURL and
    /// webRect, and nothing happens when the URL is empty or no rect is known. The PanelWebView is
    /// added once and reused. When args are given the URL is used as a format string. Example:
    /// "page?id={0}" with [42] gives "page?id=42".
    /// </summary>
    public void SetPanelURL2(string url, int[] rect, params System.Object[] args)
    {
        if (url == null)
            url = m_PanelData.panelConfig.webURL;
        if (rect == null)
            rect = m_PanelData.panelConfig.webRect;
        if(url == null || url.Length == 0 || rect == null)
        {
            return;
        }
        PanelWebView webHolder = m_PanelSelfObject.GetComponent<PanelWebView>();
        if (webHolder == null)
        {
            webHolder = m_PanelSelfObject.AddComponent<PanelWebView>();
        }
        if (webHolder != null)
        {
            if (args != null && args.Length > 0)
            {
                webHolder.SetURL(string.Format(url, args), rect);
            }
            else
            {
                webHolder.SetURL(url, rect);
            }
        }
    }

    public void SetPanelURL(params System.Object[] args)
    {
        // A call without arguments passes an empty array, so the URL is used without formatting.
        SetPanelURL2(null, null, args);
    }

    /// <summary>
    /// Adds an extra handler to a callback registered by SetupCallback; unknown IDs log and return
    /// false. Handlers are combined as a multicast delegate, so adding the same handler twice makes
    /// it fire twice. The new combination is copied to the existing item instances.
    /// </summary>
    public bool AddEventCallback(string callbackID, PanelEventCallbackData.EventDelegate eventCallback)
    {
        PanelEventCallbackInstance instance;
        if(!m_EventCallbackInstanceList.TryGetValue(callbackID, out instance))
        {
            Debug.LogErrorFormat("callback data not found, id:{0}", callbackID);
            return false;
        }
        instance.eventCallbackExtra += eventCallback;
        UpdateItemCallback(callbackID, instance);
        return true;
    }

    /// <summary>
    /// Removing a handler that was never added leaves the delegate unchanged but still returns
    /// true, since only the callback ID is checked.
    /// </summary>
    public bool RemoveEventCallback(string callbackID, PanelEventCallbackData.EventDelegate eventCallback)
    {
        PanelEventCallbackInstance instance;
        if (!m_EventCallbackInstanceList.TryGetValue(callbackID, out instance))
        {
            Debug.LogErrorFormat("callback data not found, id:{0}", callbackID);
            return false;
        }
        instance.eventCallbackExtra -= eventCallback;
        UpdateItemCallback(callbackID, instance);
        return true;
    }

    /// <summary>
    /// Copies the master's combined extra delegate onto every existing item instance of that ID.
    /// Non-item callbacks are skipped because their master instance is the one hooked to the
    /// widget.
    /// </summary>
    void UpdateItemCallback(string callbackID, PanelEventCallbackInstance sourceInstance)
    {
        List<PanelEventCallbackInstance> instanceList;
        if (sourceInstance.eventCallbackData.isItemCallback &&
            m_ItemCallbackInstanceList.TryGetValue(callbackID, out instanceList))
        {
            for (int i = 0; i < instanceList.Count; i++)
            {
                instanceList[i].eventCallbackExtra = sourceInstance.eventCallbackExtra;
            }
        }
    }

    /// <summary>
    /// Clears the extra handlers of the master instances only; item instances keep their copies
    /// until the next AddEventCallback, RemoveEventCallback or ClearPanelItem for that ID.
    /// </summary>
    public void RemoveAllCallback()
    {
        foreach(var callback in m_EventCallbackInstanceList)
        {
            callback.Value.eventCallbackExtra = null;
        }
    }

    /// <summary>
    /// Lets an EffectBlur component on the panel root run its own BeforeDestroy step; does nothing
    /// once the root is null.
    /// </summary>
    public void BeforDetroy()
    {
        if (m_PanelSelfObject == null)
            return;

        EffectBlur effectBlur = m_PanelSelfObject.GetComponent<EffectBlur>();
        if (effectBlur != null)
        {
            effectBlur.BeforeDestroy();
        }
    }

    /// <summary>
    /// Returns a copy of the callback IDs defined in the panel data, including item callbacks.
    /// </summary>
    public List<string> GetEventCallbackList()
    {
        return new List<string>(m_PanelData.eventCallbackList.Keys);
    }

    public bool IsDelayDestroy()
    {
        return m_DelayDestroy;
    }

    public void SetDelayDestroy(bool delayDestroy)
    {
        m_DelayDestroy = delayDestroy;
    }

    /// <summary>
    /// Called by close-on-trigger callbacks. The panel is destroyed only when its configured
    /// closeTime is zero and delayed destruction is off; otherwise this call does nothing.
    /// </summary>
    void DestroySelf()
    {
        if(m_PanelData.panelConfig.closeTime == 0F && !m_DelayDestroy)
        {
            m_PanelService.DestroyPanelInstance(this);
        }
    }

    /// <summary>
    /// Static wrapper over UnityExt.FindChild, used for every named child and widget lookup in this
    /// class.
    /// </summary>
    public static Transform FindChild(Transform parent, string name)
    {
        return UnityExt.FindChild(parent, name);
    }

    /// <summary>
    /// Static wrapper over UnityExt.FindChildByName.
    /// </summary>
    public static Transform FindChildByName(Transform parent, string name)
    {
        return UnityExt.FindChildByName(parent, name);
    }

    /// <summary>
    /// Adapts NGUI event signatures to the panel's EventDelegate signature. One instance exists per
    /// configured callback, plus one per item for item callbacks. Every event first calls the
    /// configured eventCallback and then eventCallbackExtra, passing the owning panel, the
    /// GameObject and the reused callbackData.
    /// </summary>
    class PanelEventCallbackInstance
    {
        /// <summary>
        /// Panel the event is reported for, and whose DestroySelf runs on close-on-trigger.
        /// </summary>
        public PanelInstance panelOwner;
        public PanelEventCallbackData eventCallbackData;
        /// <summary>
        /// Extra handlers added at runtime; for item instances, a copy of the master's delegate.
        /// </summary>
        public PanelEventCallbackData.EventDelegate eventCallbackExtra;
        /// <summary>
        /// One object reused for every event of this instance: delta and state are overwritten on
        /// each event, while itemIndex keeps the value set when the item was hooked.
        /// </summary>
        public PanelCallbackData callbackData = new PanelCallbackData();

        /// <summary>
        /// Static, so it is shared by every callback instance of every panel: while Time.time is
        /// before this value, all click callbacks are ignored.
        /// </summary>
        static float m_globalNextClickTime = 0;
        /// <summary>
        /// Time of the last accepted click of this instance only, used by the per-callback
        /// clickInterval.
        /// </summary>
        float m_LastClickTime = 0;
        // click stat
        float m_ClickStartTime = 0;
        Vector3 m_ClickStartPos = Vector3.zero;

        /// <summary>
        /// Drag reports the delta with state false and never triggers close-on-trigger.
        /// </summary>
        public void DragEventCallback(GameObject go, Vector2 delta)
        {
            EventCallback(go, delta, false);
        }

        /// <summary>
        /// Shared path for press, hover, click and void events. With closeOnTrigger set, the panel
        /// asks to close after the handlers ran, for either state value, so a hover callback closes
        /// on hover in and on hover out.
        /// </summary>
        public void BoolEventCallback(GameObject go, bool state)
        {
            EventCallback(go, Vector2.zero, state);

            // close on trigger
            if (eventCallbackData.eventCallbackConfig.closeOnTrigger)
            {
                panelOwner.DestroySelf();
            }
        }

        /// <summary>
        /// Turns raw press and release into a click using touch 0. When Input.touchCount is zero
        /// the event is ignored, so a press without a touch never reaches the handlers. A release
        /// within 0.5 seconds of the press and less than 80 pixels away counts as a click. Example:
        /// press at (100, 200), release at (150, 250) after 0.3 s gives a squared distance of 5000,
        /// below 6400, so it is a click.
        /// </summary>
        public void ClickEventCallback(GameObject go, bool state)
        {
            Vector3 curPos = Vector3.zero;
            if (Input.touchCount <= 0)
                return;
            curPos = Input.GetTouch(0).position;
            if (state)
            {
                m_ClickStartPos = curPos;
                m_ClickStartTime = Time.time;
            }
            else if (Time.time - m_ClickStartTime < 0.5f && Vector3.SqrMagnitude(m_ClickStartPos - curPos) < 80f * 80f)
            {
                // A global interval blocks clicks on every callback; otherwise the per-instance
                // clickInterval throttles only this callback. Example: with clickInterval 1.0 and
                // the last click at 10.2 s, a click at 10.8 s is ignored because 11.2 is still
                // ahead.
                if (m_globalNextClickTime > Time.time)
                    return;
                if (eventCallbackData.eventCallbackConfig.globalClickInterval > 0F)
                {
                    m_globalNextClickTime = Time.time + eventCallbackData.eventCallbackConfig.globalClickInterval;
                }
                else if (eventCallbackData.eventCallbackConfig.clickInterval > 0F)
                {
                    if (m_LastClickTime + eventCallbackData.eventCallbackConfig.clickInterval > Time.time)
                        return;
                    m_LastClickTime = Time.time;
                }
                // An accepted click is reported as a release with state false, through
                // BoolEventCallback so that close-on-trigger applies.
                BoolEventCallback(go, false);
            }
        }

        /// <summary>
        /// Drag-over and drag-end are reported with state false and may trigger close-on-trigger.
        /// </summary>
        public void VoidEventCallback(GameObject go)
        {
            BoolEventCallback(go, false);
        }

        /// <summary>
        /// Value-change events from toggles, sliders, progress bars and scroll bars pass no
        /// GameObject and a zero delta; handlers get only the shared callback data.
        /// </summary>
        public void ValueCallback()
        {
            EventCallback(null, Vector2.zero, false);
        }

        public void EventCallback(GameObject go, Vector2 delta, bool state)
        {
            // delta and state are written before either handler runs, so both handlers see the
            // same values; itemIndex is left untouched.
            callbackData.delta = delta;
            callbackData.state = state;
            if (eventCallbackData.eventCallback != null)
                eventCallbackData.eventCallback.Invoke(panelOwner, go, callbackData);
            if (eventCallbackExtra != null)
                eventCallbackExtra.Invoke(panelOwner, go, callbackData);
        }
    }
}
