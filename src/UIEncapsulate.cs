using System;
using UnityEngine;

/// <summary>
/// Sizes the widget on its own object, such as a popup's background, to enclose the widgets under
/// it, which stand centred on it.
/// </summary>
public class UIEncapsulate : MonoBehaviour
{
    [SerializeField] private int Border;

    /// <summary>
    /// The largest width and height of the widgets under it that show, plus Border on each side.
    /// </summary>
    public void Reposition()
    {
        UIWidget background = GetComponent<UIWidget>();
        int width = 0;
        int height = 0;
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(false))
        {
            if (widget != background && widget.enabled)
            {
                width = Math.Max(width, widget.width);
                height = Math.Max(height, widget.height);
            }
        }
        background.width = width + 2 * Border;
        background.height = height + 2 * Border;
    }
}
