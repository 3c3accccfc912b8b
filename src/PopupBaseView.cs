/// <summary>
/// Base of the popup screens.
/// </summary>
public class PopupBaseView : GUIView
{
    /// <summary>
    /// The close button's handler.
    /// </summary>
    public virtual void OnCloseClicked()
    {
        Close();
    }
}
