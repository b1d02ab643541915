// Stand-in for the UI library's button colouring: the widget on tweenTarget (this object when none)
// takes the colour of the button's state (normal is the widget's own colour, cached on first use),
// at once or fading over duration. Presses and hovers sent by UICamera.Notify change the state.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;
    public Color hover = new Color(0.9f, 0.8f, 0.6f, 1f);
    public Color pressed = new Color(0.7f, 0.6f, 0.5f, 1f);
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    public float duration = 0.2f;
    State m_State = State.Normal;
    Color m_DefaultColor;
    bool m_DefaultCached;
    bool m_Fading;
    Color m_FadeFrom;
    float m_FadeStart;

    public State state
    {
        get { return m_State; }
        set { SetState(value, false); }
    }

    public Color defaultColor
    {
        get
        {
            CacheDefaultColor();
            return m_DefaultColor;
        }
        set
        {
            m_DefaultColor = value;
            m_DefaultCached = true;
        }
    }

    // Enabled, and its collider (if any) enabled; setting it sets both and shows the state at once.
    public bool isEnabled
    {
        get
        {
            BoxCollider collider = GetComponent<BoxCollider>();
            return enabled && (collider == null || collider.enabled);
        }
        set
        {
            BoxCollider collider = GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = value;
            }
            enabled = value;
            SetState(value ? State.Normal : State.Disabled, true);
        }
    }

    // Takes the widget's present colour as the normal colour, once.
    public void CacheDefaultColor()
    {
        if (!m_DefaultCached)
        {
            UIWidget widget = Target();
            m_DefaultColor = widget != null ? widget.color : Color.white;
            m_DefaultCached = true;
        }
    }

    // Puts the widget back to the normal colour at once.
    public void ResetDefaultColor()
    {
        CacheDefaultColor();
        m_Fading = false;
        UIWidget widget = Target();
        if (widget != null)
        {
            widget.color = m_DefaultColor;
        }
    }

    public void SetState(State state, bool immediate)
    {
        CacheDefaultColor();
        m_State = state;
        UpdateColor(immediate);
    }

    public void UpdateColor(bool instant)
    {
        UIWidget widget = Target();
        if (widget == null)
        {
            return;
        }
        m_Fading = !instant && duration > 0f;
        if (m_Fading)
        {
            m_FadeFrom = widget.color;
            m_FadeStart = Time.time;
        }
        else
        {
            widget.color = StateColor();
        }
    }

    Color StateColor()
    {
        switch (m_State)
        {
            case State.Hover:
                return hover;
            case State.Pressed:
                return pressed;
            case State.Disabled:
                return disabledColor;
            default:
                return defaultColor;
        }
    }

    UIWidget Target()
    {
        return (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UIWidget>();
    }

    void Update()
    {
        UIWidget widget = m_Fading ? Target() : null;
        if (widget != null)
        {
            float t = (Time.time - m_FadeStart) / duration;
            widget.color = Color.Lerp(m_FadeFrom, StateColor(), t);
            m_Fading = t < 1f;
        }
    }

    void OnHover(bool isOver)
    {
        if (isEnabled)
        {
            SetState(isOver ? State.Hover : State.Normal, false);
        }
    }

    void OnPress(bool isPressed)
    {
        if (isEnabled)
        {
            SetState(isPressed ? State.Pressed : State.Normal, false);
        }
    }
}

public class UIButton : UIButtonColor
{
}
