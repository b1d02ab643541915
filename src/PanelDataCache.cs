/*
 * Loads panel definitions from JSON text assets into a dictionary keyed by panel ID and resolves
 * their string type names into enums. ParsePanelData reads and parses a file and hands its list to
 * AddPanelData. AddPanelData drops duplicate or inconsistent entries, turns hex color codes into
 * Colors, translates widget type names and attaches event callbacks through SetEventCallbackData.
 * The two translation tables are filled once in the constructor and only read afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class PanelDataCache
{
    /// <summary>
    /// Maps a panel ID to its parsed panel; the first entry for an ID wins and later duplicates are
    /// dropped.
    /// </summary>
    private Dictionary<string, PanelData> m_PanelList;
    private Dictionary<string, PanelWidgetType> m_PanelWidgetTypeNameTranslator;
    private Dictionary<string, PanelEventType> m_PanelEventTypeNameTranslator;

    public PanelDataCache()
    {
        m_PanelList = new Dictionary<string, PanelData>();

        // Keys match exactly and case-sensitively under the default string comparer, and Add
        // throws on a repeated key, so each name may appear only once.
        Dictionary<string, PanelWidgetType> widgetTypeNameDict = new Dictionary<string, PanelWidgetType>();
        widgetTypeNameDict.Add("name", PanelWidgetType.PANEL_WIDGET_NAME);
        widgetTypeNameDict.Add("text", PanelWidgetType.PANEL_WIDGET_TEXT);
        widgetTypeNameDict.Add("label", PanelWidgetType.PANEL_WIDGET_LABEL);
        widgetTypeNameDict.Add("sprite", PanelWidgetType.PANEL_WIDGET_SPRITE);
        widgetTypeNameDict.Add("sprite_fill", PanelWidgetType.PANEL_WIDGET_SPRITE_FILL);
        widgetTypeNameDict.Add("atlas", PanelWidgetType.PANEL_WIDGET_ATLAS);
        widgetTypeNameDict.Add("texture", PanelWidgetType.PANEL_WIDGET_TEXTURE);
        widgetTypeNameDict.Add("progress", PanelWidgetType.PANEL_WIDGET_PROGRESS);
        widgetTypeNameDict.Add("active", PanelWidgetType.PANEL_WIDGET_ACTIVE);
        widgetTypeNameDict.Add("enable", PanelWidgetType.PANEL_WIDGET_ENABLE);
        widgetTypeNameDict.Add("disable", PanelWidgetType.PANEL_WIDGET_DISABLE);
        widgetTypeNameDict.Add("depth", PanelWidgetType.PANEL_WIDGET_DEPTH);
        widgetTypeNameDict.Add("pos", PanelWidgetType.PANEL_WIDGET_POS);
        widgetTypeNameDict.Add("size", PanelWidgetType.PANEL_WIDGET_SIZE);
        widgetTypeNameDict.Add("rect", PanelWidgetType.PANEL_WIDGET_RECT);
        widgetTypeNameDict.Add("rot", PanelWidgetType.PANEL_WIDGET_ROT);
        widgetTypeNameDict.Add("scale", PanelWidgetType.PANEL_WIDGET_SCALE);
        widgetTypeNameDict.Add("sort", PanelWidgetType.PANEL_WIDGET_SORT);
        widgetTypeNameDict.Add("color", PanelWidgetType.PANEL_WIDGET_COLOR);
        widgetTypeNameDict.Add("gaf", PanelWidgetType.PANEL_WIDGET_GAF);
        widgetTypeNameDict.Add("web_image", PanelWidgetType.PANEL_WIDGET_WEB_IMAGE);
        widgetTypeNameDict.Add("font_size", PanelWidgetType.PANEL_WIDGET_FONT_SIZE);
        widgetTypeNameDict.Add("font", PanelWidgetType.PANEL_WIDGET_FONT);
        widgetTypeNameDict.Add("alpha", PanelWidgetType.PANEL_WIDGET_ALPHA);
        widgetTypeNameDict.Add("clear_actor_child", PanelWidgetType.PANEL_WIDGET_CLEAR_ACTORCHILD);
        widgetTypeNameDict.Add("web_image_reset", PanelWidgetType.PANEL_WIDGET_WEB_IMAGE_RESET);
        m_PanelWidgetTypeNameTranslator = widgetTypeNameDict;

        // A word may sit in both tables, as "progress" does, because widget and event names are
        // looked up separately.
        Dictionary<string, PanelEventType> eventTypeNameDict = new Dictionary<string, PanelEventType>();
        eventTypeNameDict.Add("click", PanelEventType.PANEL_EVENT_CLICK);
        eventTypeNameDict.Add("press", PanelEventType.PANEL_EVENT_PRESS);
        eventTypeNameDict.Add("hover", PanelEventType.PANEL_EVENT_HOVER);
        eventTypeNameDict.Add("drag_over", PanelEventType.PANEL_EVENT_DRAG_OVER);
        eventTypeNameDict.Add("drag_end", PanelEventType.PANEL_EVENT_DRAG_END);
        eventTypeNameDict.Add("drag", PanelEventType.PANEL_EVENT_DRAG);
        eventTypeNameDict.Add("toggle", PanelEventType.PANEL_EVENT_TOGGLE);
        eventTypeNameDict.Add("slider", PanelEventType.PANEL_EVENT_SLIDER);
        eventTypeNameDict.Add("progress", PanelEventType.PANEL_EVENT_PROGRESS);
        eventTypeNameDict.Add("onScroll", PanelEventType.PANEL_EVENT_SCROLLBAR);
        m_PanelEventTypeNameTranslator = eventTypeNameDict;
    }

    public void ClearPanelData()
    {
        m_PanelList.Clear();
    }

    public PanelData GetPanelData(string panelID)
    {
        PanelData data;
        // On a missing ID TryGetValue leaves data null, so callers get null rather than an
        // exception; a null ID still throws.
        m_PanelList.TryGetValue(panelID, out data);

        return data;
    }

    public bool RemovePanelData(string panelID)
    {
        // False when the ID was not cached.
        return m_PanelList.Remove(panelID);
    }

    public Dictionary<string, PanelData> GetPanelList()
    {
        // Returns the live dictionary, so a caller's changes alter the cache itself.
        return m_PanelList;
    }

    public PanelWidgetType TranslateWidgetType(string widgetType)
    {
        // A null name returns PANEL_WIDGET_NULL without a lookup; for an unknown name TryGetValue
        // writes the enum's default value into type.
        PanelWidgetType type = PanelWidgetType.PANEL_WIDGET_NULL;
        if (widgetType != null)
        {
            m_PanelWidgetTypeNameTranslator.TryGetValue(widgetType, out type);
        }

        return type;
    }

    public bool ParsePanelData(string filename)
    {
        // False comes back only when the asset cannot be loaded; everything after that happens in
        // AddPanelData.
        TextAsset configAsset = AssetService.LoadUnmanagedAsset<TextAsset>(filename);
        if (configAsset == null)
        {
            Debug.LogErrorFormat("fail to read panel config, name:{0}", filename);
            return false;
        }

        PanelConfigData configData = JsonUtility.FromJson<PanelConfigData>(configAsset.text);
        // The text has already been parsed into configData, so the asset can be unloaded before
        // the panels are added.
        AssetService.UnloadUnmanagedAsset(configAsset);

        AddPanelData(configData.panelList, filename);
        return true;
    }

    public void AddPanelData(PanelConfig[] panelList, string filename = null)
    {
        // Remembers the first config seen for each single-instance group in this call only, so
        // queue consistency is not checked across separate files.
        Dictionary<int, PanelConfig> singleInstanceList = new Dictionary<int, PanelConfig>();
        foreach (PanelConfig config in panelList)
        {
            // This also catches repeats inside the same list, since each accepted panel is added
            // before the next one is examined.
            if (this.m_PanelList.ContainsKey(config.panelID))
            {
                Debug.LogErrorFormat("duplicate panel id, file:{0} id:{1}", filename, config.panelID);
                continue;
            }

            if (config.singleInstanceID > 0)
            {
                PanelConfig combineConfig;
                if (singleInstanceList.TryGetValue(config.singleInstanceID, out combineConfig))
                {
                    // Every panel in a group must share the queue setting of the group's first
                    // panel; a mismatching one is dropped entirely, not just logged. An ID of zero
                    // or below means no group.
                    if (combineConfig.singleInstanceQueue != config.singleInstanceQueue)
                    {
                        Debug.LogErrorFormat("inconsistent singleInstanceQueue value, file:{0} id:{1}",
                            filename, config.panelID);
                        continue;
                    }
                }
                else
                {
                    singleInstanceList.Add(config.singleInstanceID, config);
                }
            }

            if (config.colorCodeList != null && config.colorCodeList.Length > 0)
            {
                config.colorList = new Color[config.colorCodeList.Length];
                for (int j = 0; j < config.colorCodeList.Length; j++)
                {
                    uint code = 0;
                    try
                    {
                        // HexNumber accepts no "#" or "0x" prefix; any failure, a null entry
                        // included, is logged and leaves code at 0, which gives transparent black.
                        code = uint.Parse(config.colorCodeList[j], NumberStyles.HexNumber);
                    }
                    catch (System.Exception)
                    {
                        Debug.LogErrorFormat("invalid color code, file:{0} id:{1} code:{2}", filename,
                            config.panelID, config.colorCodeList[j]);
                    }

                    // Reads the code as RRGGBBAA: "FF000080" gives channels 1, 0, 0 and 128/255,
                    // about 0.5, while a short code like "FF" parses as 0x000000FF, opaque black.
                    config.colorList[j] = new Color((float)(code >> 24) / 0xFF,
                        (float)((code & 0xFF0000) >> 16) / 0xFF,
                        (float)((code & 0x00FF00) >> 8) / 0xFF,
                        (float)(code & 0x0000FF) / 0xFF);
                }

                config.colorCodeList = null; // ignore to serialize
            }

            // The panel is registered before its widgets and callbacks are checked, so bad type
            // names there are only logged and the panel stays cached.
            PanelData panelData = new PanelData();
            panelData.panelConfig = config;
            m_PanelList.Add(config.panelID, panelData);

            if (config.widgetConfig != null)
            {
                foreach (var widgetConfig in config.widgetConfig)
                {
                    widgetConfig.widgetTypeValue = TranslateWidgetType(widgetConfig.widgetType);
                    if (widgetConfig.widgetTypeValue == PanelWidgetType.PANEL_WIDGET_NULL)
                    {
                        Debug.LogErrorFormat("invalid widget type name, file:{0} name:{1}", filename,
                            widgetConfig.widgetType);
                    }
                }
            }

            if (config.itemConfig != null)
            {
                // Item callbacks enter the panel's callback table before the panel-level ones, so
                // on a shared callback ID the item entry wins and the panel entry is logged and
                // skipped.
                for (int i = 0; i < config.itemConfig.Length; i++)
                {
                    PanelItemConfig itemConfig = config.itemConfig[i];

                    if (itemConfig.itemWidgetList != null)
                    {
                        for (int j = 0; j < itemConfig.itemWidgetList.Length; j++)
                        {
                            PanelWidgetConfig widgetConfig = itemConfig.itemWidgetList[j];
                            widgetConfig.widgetTypeValue = TranslateWidgetType(widgetConfig.widgetType);
                            if (widgetConfig.widgetTypeValue == PanelWidgetType.PANEL_WIDGET_NULL)
                            {
                                Debug.LogErrorFormat("invalid item widget type name, file:{0} name:{1}", filename,
                                    widgetConfig.widgetType);
                            }
                        }
                    }

                    if (itemConfig.itemCallbackList != null)
                    {
                        SetEventCallbackData(itemConfig.itemCallbackList, panelData, true, filename);
                    }
                }
            }

            if (config.eventCallbackList != null)
            {
                SetEventCallbackData(config.eventCallbackList, panelData, false, filename);
            }
        }
    }

    /// <summary>
    /// Fills panelData.eventCallbackList keyed by callback ID and marks each entry as item or panel
    /// level. A repeated ID, or a null or unknown event type name, is logged and that callback
    /// skipped; the delegate is not set here.
    /// </summary>
    private void SetEventCallbackData(PanelEventCallbackConfig[] callbackList, PanelData panelData, bool isItem,
        string filename)
    {
        foreach (PanelEventCallbackConfig callback in callbackList)
        {
            if (panelData.eventCallbackList.ContainsKey(callback.callbackID))
            {
                Debug.LogErrorFormat("duplicate callback id, {0} file:{1} panel:{2}", callback.callbackID,
                    filename, panelData.panelConfig.panelID);
                continue;
            }

            PanelEventType type;
            if (callback.eventType == null || !m_PanelEventTypeNameTranslator.TryGetValue(callback.eventType, out type))
            {
                Debug.LogErrorFormat("invalid callback type name, {0} file:{1}", callback.eventType, filename);
                continue;
            }

            PanelEventCallbackData eventCallback = new PanelEventCallbackData();
            eventCallback.eventType = type;
            eventCallback.eventCallbackConfig = callback;
            eventCallback.isItemCallback = isItem;

            panelData.eventCallbackList.Add(eventCallback.eventCallbackConfig.callbackID, eventCallback);
        }
    }
}
