// Stand-in for the UI library's sprite and texture widgets, atlases and fonts: they hold the sprite
// name, atlas, texture, fill and font they are given; nothing is drawn.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Filled,
    }

    public Type type = Type.Simple;
    float m_FillAmount = 1f;

    public float fillAmount
    {
        get { return m_FillAmount; }
        set { m_FillAmount = System.Math.Clamp(value, 0f, 1f); }
    }
}

public class UISprite : UIBasicSprite
{
    public string spriteName;
    public UIAtlas atlas;
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;

    // The widget takes its texture's size.
    public override void MakePixelPerfect()
    {
        if (mainTexture != null)
        {
            width = mainTexture.width;
            height = mainTexture.height;
        }
        base.MakePixelPerfect();
    }
}

// An atlas of sprites, loaded as a component on a prefab's root.
public class UIAtlas : MonoBehaviour
{
}

// A bitmap font, loaded as a component on a prefab's root.
public class UIFont : MonoBehaviour
{
}
