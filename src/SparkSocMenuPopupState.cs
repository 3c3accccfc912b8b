/*
 * Menu popup state with one handler per button: five switch the GUI to a target state through
 * ChangeState, which records this state as the target's PreviousState, and one opens FAQUrl. The
 * public fields start null and must be set first, since ChangeState dereferences its argument.
 */
using UnityEngine;

public class SparkSocMenuPopupState : State
{
    // The states that the menu's buttons lead to, set by whoever builds the GUI.
    public State YouPopupState;
    public State FriendsPopupState;
    public State GiftsPopupState;
    public State MoreGamesPopupState;
    public State NewsletterPopupState;
    public string FAQUrl;

    public SparkSocMenuPopupState(SparkSocMenuPopupView view) : base(view)
    {
    }

    public void OpenYouPopup()
    {
        ChangeState(YouPopupState);
    }

    public void OpenFriendsPopup()
    {
        ChangeState(FriendsPopupState);
    }

    public void OpenGiftsPopup()
    {
        ChangeState(GiftsPopupState);
    }

    public void OpenMoreGamesPopup()
    {
        ChangeState(MoreGamesPopupState);
    }

    public void OpenNewsletterPopup()
    {
        ChangeState(NewsletterPopupState);
    }

    public void ShowFAQ()
    {
        Application.OpenURL(FAQUrl);
    }
}
