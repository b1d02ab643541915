// Stand-in for the UI library's text label and its text measuring (NGUIText). Nothing is drawn; text
// is measured with a plain metric: each character half the font size wide, each line the font size
// high. A label that resizes to its text takes that size when its text or overflow changes.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public bool overflowEllipsis;
    public UIFont bitmapFont;
    string m_Text = "";
    Overflow m_Overflow = Overflow.ShrinkContent;
    int m_FontSize = 16;

    public string text
    {
        get { return m_Text; }
        set
        {
            m_Text = value ?? "";
            FitText();
        }
    }

    public Overflow overflowMethod
    {
        get { return m_Overflow; }
        set
        {
            m_Overflow = value;
            FitText();
        }
    }

    public int fontSize
    {
        get { return m_FontSize; }
        set
        {
            m_FontSize = value;
            FitText();
        }
    }

    // Sets NGUIText up to measure with this label's font.
    public void UpdateNGUIText()
    {
        NGUIText.fontSize = m_FontSize;
    }

    void FitText()
    {
        UpdateNGUIText();
        Vector2 size = NGUIText.CalculatePrintedSize(m_Text);
        if (m_Overflow == Overflow.ResizeFreely)
        {
            width = (int)System.Math.Ceiling(size.x);
            height = (int)System.Math.Ceiling(size.y);
        }
        else if (m_Overflow == Overflow.ResizeHeight)
        {
            // Lines longer than the width wrap onto more lines.
            int lines = 0;
            foreach (string line in m_Text.Split('\n'))
            {
                lines += System.Math.Max(1, (int)System.Math.Ceiling(NGUIText.CalculatePrintedSize(line).x / width));
            }
            height = lines * m_FontSize;
        }
    }
}

public static class NGUIText
{
    internal static int fontSize = 16;

    public static Vector2 CalculatePrintedSize(string text)
    {
        string[] lines = (text ?? "").Split('\n');
        int longest = 0;
        foreach (string line in lines)
        {
            longest = System.Math.Max(longest, line.Length);
        }
        return new Vector2(longest * fontSize * 0.5f, lines.Length * fontSize);
    }
}
