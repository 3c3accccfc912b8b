// Stands in for Unity's engine, which can't run here: the GameObject with its components,
// found by name and reached by SendMessage.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject
    {
        private static readonly List<GameObject> _made = new List<GameObject>();
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            _made.Add(this);
        }

        public string name { get; set; }

        public bool activeSelf { get; private set; }

        public Transform transform { get; private set; }

        public void SetActive(bool value)
        {
            // Only flips the flag here; Unity would also send OnEnable or OnDisable to the
            // object's scripts.
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            // Also returns inactive objects here, the first made with that name; Unity's Find
            // skips inactive ones.
            return _made.Find(go => go.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in _components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        internal IEnumerable<Component> Components
        {
            get { return _components; }
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component: with the value where it
        /// takes one parameter, without it where it takes none.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            // Here inactive objects still receive messages; Unity sends none to an object
            // deactivated with SetActive.
            foreach (Component component in _components.ToArray())
            {
                for (System.Type type = component.GetType(); type != null; type = type.BaseType)
                {
                    MethodInfo method = FindReceiver(type, methodName);
                    if (method != null)
                    {
                        method.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
                        received = true;
                        break;
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        private static MethodInfo FindReceiver(System.Type type, string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (MethodInfo method in type.GetMethods(flags))
            {
                if (method.Name == methodName && method.GetParameters().Length <= 1)
                {
                    return method;
                }
            }
            return null;
        }
    }
}
