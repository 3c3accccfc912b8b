using UnityEngine;

/// <summary>
/// GUIView Class, handles the loading and unloading of a GUI screen
/// </summary>
public class GUIView : MonoBehaviour {

	// NGUI root game object
	protected GameObject _localGO;

	// Holds all button in children (including subcategoryies)
	private UIButton [] _subButtons = new UIButton[0];

	// set if gui is currently visible
	private bool _isOpen;
    /// <summary>
    /// Public and never set in this class.
    /// </summary>
    public State State;

    public void Start()
    {
        // Passing true also collects buttons on inactive children, such as hidden sub-panels. The
        // list is built once, so buttons added later are not tracked. Before Start runs, the list
        // is empty.
        _subButtons = GetComponentsInChildren<UIButton>(true);
    }

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	public virtual void Init () {

		// Get gameobject of this GUI once
		_localGO = gameObject;

		// Make sure the local object is running
		_localGO.SetActive(true);

		// Close the GUI
		Close();
	}
	
	/// <summary>
	/// Open this instance
	/// </summary>
	public virtual void Open() {
		// _localGO is set only in Init, so Init must run before Open or Close.
		NGUITools.SetActive(_localGO, true);
		_isOpen = true;
	}

    /// <summary>
    /// called before the gui view changes to this view is complete
    /// </summary>
    /// <param name="oldState"></param>
    public virtual void Open(State oldState)
    {
        // The state argument is ignored here. Subclasses override this to react to the transition.
        Open();
    }
	
	/// <summary>
	/// Close this instance
	/// </summary>
	public virtual void Close() {
        NGUITools.SetActive(_localGO, false);
		_isOpen = false;
	}

    /// <summary>
    /// called when gui view is changing to new view
    /// </summary>
    /// <param name="newState"></param>
    public virtual void Close(State newState)
    {
        Close();
    }

	/// <summary>
	/// Returns if this GUI is currently open
	/// </summary>
	/// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
	protected bool IsOpen {
		get{ return _isOpen; }
	}

	/// <summary>
	/// Returns true if current mouse position is over any UIButton in this or any sub category
	/// </summary>
	/// <returns><c>true</c>, if over UI button, <c>false</c> otherwise.</returns>
	public bool MouseOverAnyUIButton() {
        foreach (var b in _subButtons)
        {
            // Pressed counts as well as Hover, so a button held down still counts as under the
            // pointer.
            if (b.state == UIButtonColor.State.Hover || b.state == UIButtonColor.State.Pressed)
            {
                return true;
            }
        }

		return false;
	}
}
