/// <summary>
/// The widget event a panel callback config listens to (PanelDataCache maps the config's eventType
/// names to these).
/// </summary>
public enum PanelEventType
{
    PANEL_EVENT_CLICK,
    PANEL_EVENT_PRESS,
    PANEL_EVENT_HOVER,
    PANEL_EVENT_DRAG_OVER,
    PANEL_EVENT_DRAG_END,
    PANEL_EVENT_DRAG,
    PANEL_EVENT_TOGGLE,
    PANEL_EVENT_SLIDER,
    PANEL_EVENT_PROGRESS,
    PANEL_EVENT_SCROLLBAR,
}
