// Stands in for NGUI, which can't run here: the widgets that the views fill. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public int width;
    public int height;
    public Pivot pivot = Pivot.Center;

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }
}

public class UILabel : UIWidget
{
    public string text;
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;

    /// <summary>
    /// The atlas' sprite named spriteName, or null.
    /// </summary>
    public UISpriteData GetAtlasSprite()
    {
        return atlas == null ? null : atlas.spriteList.Find(sprite => sprite.name == spriteName);
    }
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISpriteData
{
    public string name;
    public int width;
    public int height;
}
