using System;
using UnityEngine;

public static class CIGUtilities
{
    /// <summary>
    /// The rect scaled down, aspect ratio kept, to fit inside bounds; a rect that fits comes back
    /// unchanged.
    /// </summary>
    public static Rect KeepRectInsideBoundsWhileKeepingAspectRatio(Rect bounds, Rect rect)
    {
        float scale = Math.Min(1f, Math.Min(bounds.width / rect.width, bounds.height / rect.height));
        return new Rect(rect.x, rect.y, rect.width * scale, rect.height * scale);
    }

    public static Rect ScaleSprite(Rect bounds, Sprite sprite)
    {
        return KeepRectInsideBoundsWhileKeepingAspectRatio(bounds, sprite.rect);
    }
}
