// Stand-in for the UI library's toggle: an on/off value shown by activeSprite's alpha. Toggles sharing
// a group number other than 0 are exclusive: turning one on turns the others off, and the one on
// cannot be turned off unless optionCanBeNone. A click (UICamera.Notify "OnClick") flips it. The
// value a toggle starts with is applied by Start; changes run onChange with UIToggle.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public delegate bool Validate(bool choice);

    // The enabled toggles.
    public static BetterList<UIToggle> list = new BetterList<UIToggle>();
    // The toggle whose onChange is running.
    public static UIToggle current;

    public int group;
    public UIWidget activeSprite;
    public bool invertSpriteState;
    public Animation activeAnimation;
    public Animator animator;
    public UITweener tween;
    public bool startsActive;
    public bool instantTween;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    // Asked before a change; false refuses it.
    public Validate validator;
    bool m_IsActive;
    bool m_Started;

    public bool value
    {
        get { return m_Started ? m_IsActive : startsActive; }
        set { Set(value); }
    }

    public bool isColliderEnabled
    {
        get
        {
            BoxCollider collider = GetComponent<BoxCollider>();
            return collider == null || collider.enabled;
        }
    }

    public static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle toggle in list)
        {
            if (toggle.group == group && toggle.value)
            {
                return toggle;
            }
        }
        return null;
    }

    public void Start()
    {
        if (m_Started)
        {
            return;
        }
        m_Started = true;
        m_IsActive = !startsActive;
        Apply(startsActive, false);
    }

    public void Set(bool state, bool notify = true)
    {
        if (validator != null && !validator(state))
        {
            return;
        }
        if (!m_Started)
        {
            startsActive = state;
            return;
        }
        if (!state && group != 0 && !optionCanBeNone)
        {
            return;
        }
        Apply(state, notify);
    }

    void Apply(bool state, bool notify)
    {
        if (m_IsActive == state)
        {
            return;
        }
        m_IsActive = state;
        if (state && group != 0)
        {
            for (int i = 0; i < list.size; i++)
            {
                UIToggle other = list[i];
                if (other != this && other.group == group && other.m_Started)
                {
                    other.Apply(false, notify);
                }
            }
        }
        if (activeSprite != null)
        {
            activeSprite.alpha = state != invertSpriteState ? 1f : 0f;
        }
        if (notify)
        {
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    void OnClick()
    {
        if (enabled && isColliderEnabled)
        {
            value = !value;
        }
    }
}
