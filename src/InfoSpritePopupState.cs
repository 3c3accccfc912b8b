public class InfoSpritePopupState : State
{
    public InfoSpritePopupState(InfoSpritePopupView view) : base(view)
    {
    }

    /// <summary>
    /// Leaves the popup for the state it was opened from.
    /// </summary>
    public void CloseButton()
    {
        ChangeState(PreviousState);
    }
}
