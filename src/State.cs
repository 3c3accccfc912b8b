/// <summary>
/// A state of the GUI, shown by its view.
/// </summary>
public class State
{
    public State(GUIView view)
    {
        View = view;
        view.State = this;
    }

    public GUIView View { get; private set; }

    /// <summary>
    /// The state this one was entered from.
    /// </summary>
    public State PreviousState { get; set; }

    /// <summary>
    /// Closes this view and opens the new state's view.
    /// </summary>
    public void ChangeState(State newState)
    {
        View.Close(newState);
        newState.PreviousState = this;
        newState.View.Open(this);
    }
}
