using UnityEngine;

/// <summary>
/// Container whose content stands centred on it.
/// </summary>
public class UICenteredContainer : MonoBehaviour
{
}
