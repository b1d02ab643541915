// Stand-in for the UI library's progress bar, slider and scroll bar: a value from 0 to 1 whose
// changes run onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float m_Value;

    public float value
    {
        get { return m_Value; }
        set
        {
            float v = System.Math.Clamp(value, 0f, 1f);
            if (v != m_Value)
            {
                m_Value = v;
                EventDelegate.Execute(onChange);
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}
