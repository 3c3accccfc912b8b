/*
 * Shows a popup with a title, body text and an optional icon, taken from an NGUI atlas by name or
 * from a Unity Sprite, with each icon fitted to a 220 by 220 box. UpdateInfo sets the labels and
 * body pivot, then toggles each icon before the background is refitted.
 */
using UnityEngine;

public class InfoSpritePopupView : PopupBaseView
{
    [SerializeField] private UILabel bodyLabel;
    [SerializeField] private UILabel titleLabel;

    [SerializeField] private UI2DSprite frontIconSprite;
    [SerializeField] private UI2DSprite backIconSprite;
    [SerializeField] private UISprite nguiSprite;

    [SerializeField] private UICenteredContainer BodyContainer;
    [SerializeField] private UIEncapsulate BackgroundScaler;

    private Rect maxSize = new Rect(0, 0, 220, 220);

    public override void OnCloseClicked()
    {
        ((InfoSpritePopupState)State).CloseButton();
        base.OnCloseClicked();
    }

    public void UpdateInfo(string nguiIcon, Sprite icon, string title, string bodytext)
    {
        titleLabel.cachedGameObject.SetActive(!string.IsNullOrEmpty(title));
        titleLabel.text = title;
        bodyLabel.text = bodytext;
        // Body text is centred only when no icon of either kind is given.
        bodyLabel.pivot = (string.IsNullOrEmpty(nguiIcon) && icon == null) ? UIWidget.Pivot.Center : UIWidget.Pivot.Left;

        if (!string.IsNullOrEmpty(nguiIcon))
        {
            nguiSprite.spriteName = nguiIcon;
            if (nguiSprite.GetAtlasSprite() != null)
            {
                Rect scaled = CIGUtilities.KeepRectInsideBoundsWhileKeepingAspectRatio(maxSize, new Rect(0, 0, nguiSprite.GetAtlasSprite().width, nguiSprite.GetAtlasSprite().height));

                // Casts truncate fractions, unlike the rounding used for the Unity sprite below.
                nguiSprite.width = (int)scaled.width;
                nguiSprite.height = (int)scaled.height;
            }
            else
            {
                Debug.LogError("Could not find a sprite with key \"" + nguiIcon + "\"");
                // Clearing the name makes the check below hide the NGUI sprite when the atlas
                // lookup fails.
                nguiIcon = string.Empty;
            }
        }

        nguiSprite.cachedGameObject.SetActive(!string.IsNullOrEmpty(nguiIcon));

        if (icon != null)
        {
            frontIconSprite.sprite2D = icon;
            Rect scaled = CIGUtilities.ScaleSprite(maxSize, icon);
            frontIconSprite.width = Mathf.RoundToInt(scaled.width);
            frontIconSprite.height = Mathf.RoundToInt(scaled.height);
        }

        frontIconSprite.cachedGameObject.SetActive(icon != null);

        backIconSprite.enabled = false;

        // Runs last so the background fits the final sizes and visibility.
        BackgroundScaler.Reposition();
    }
}
