// Stands in for NGUI, which can't run here: buttons keep the state that the pointer gives them.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled
    }

    public State state = State.Normal;
}

public class UIButton : UIButtonColor
{
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
