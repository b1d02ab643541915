// Stand-in for the UI library's grid, scroll view, text list and tweener base.
using System.Collections.Generic;
using UnityEngine;

// Lays its active children out in cells, left to right, starting a new row after maxPerLine (0: one
// row).
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;

    public void Reposition()
    {
        int index = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            int column = maxPerLine > 0 ? index % maxPerLine : index;
            int row = maxPerLine > 0 ? index / maxPerLine : 0;
            child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, child.localPosition.z);
            index++;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    // Scrolls back to the start. Dragging is not simulated, so the view never leaves its start and
    // there is nothing to move.
    public void ResetPosition()
    {
    }
}

// The lines of a chat-like text list.
public class UITextList : MonoBehaviour
{
    readonly List<string> m_Paragraphs = new List<string>();

    public void Clear()
    {
        m_Paragraphs.Clear();
    }

    public void Add(string text)
    {
        m_Paragraphs.Add(text);
    }
}

// Base of the library's tweens (a toggle holds one); no tween runs here.
public class UITweener : MonoBehaviour
{
}
