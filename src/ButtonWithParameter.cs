using UnityEngine;

/// <summary>
/// A button that can send its game object to a target method upon press
/// </summary>
public class ButtonWithParameter : MonoBehaviour {

    public GameObject Target;
    public string Method;

    void OnClick()
    {
        // Passes this button's GameObject as the argument. A missing receiver is ignored, but a
        // null Target throws.
        Target.SendMessage(Method, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
