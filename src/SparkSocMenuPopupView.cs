/*
 * Shows a friend code in a label and passes each menu button click to the popup's State, which
 * opens the matching popup or the FAQ.
 */
using UnityEngine;

public class SparkSocMenuPopupView : PopupBaseView
{
    [SerializeField] protected UILabel friendcodeLabel;

    public SparkSocMenuPopupView() {

    }

    public override void Init()
    {
        base.Init();
    }

    public void SetFriendcode(string friendcode)
    {
        // A null or empty code is replaced by localized loading text, so the label never shows a
        // blank code.
        if (string.IsNullOrEmpty(friendcode))
            friendcode = Localization.Get("social_loading", true);

        // string.Format inserts the code into the localized template's first format slot.
        friendcodeLabel.text = string.Format(Localization.Get("loading_screen.social_your_friendcode", true), friendcode);
    }

    /// <summary>
    /// Every click handler casts State this way, so a State of another type throws
    /// InvalidCastException.
    /// </summary>
    public void OnYouClicked()
    {
        ((SparkSocMenuPopupState)State).OpenYouPopup();
    }

    public void OnFriendsClicked()
    {
        ((SparkSocMenuPopupState)State).OpenFriendsPopup();
    }

    public void OnGiftsClicked()
    {
        ((SparkSocMenuPopupState)State).OpenGiftsPopup();
    }

    public void OnMoreGamesClicked()
    {
        ((SparkSocMenuPopupState)State).OpenMoreGamesPopup();
    }

    public void OnNewsletterClicked()
    {
        ((SparkSocMenuPopupState)State).OpenNewsletterPopup();
    }

    public void OnFAQClicked()
    {
        ((SparkSocMenuPopupState)State).ShowFAQ();
    }
}
