using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-ins keep static state (the objects made, the consent plugin's answers).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the scene loader's part for the tests.
/// </summary>
public static class Scene
{
    public static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        T component = new GameObject(name).AddComponent<T>();
        component.transform.parent = parent == null ? null : parent.transform;
        return component;
    }

    public static void Fill(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}

/// <summary>
/// A receiver of messages, as the game's own components would be.
/// </summary>
public class Recorder : MonoBehaviour
{
    public object Received;

    void OnPressed(GameObject button)
    {
        Received = button;
    }

    void OnConsentResult(string result)
    {
        Received = result;
    }
}
