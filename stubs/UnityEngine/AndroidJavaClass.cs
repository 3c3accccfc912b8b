// Stands in for Unity's engine, which can't run here: AndroidJavaClass finds the loaded C# class
// whose full name is the Java class name, as Android finds a Java class, and calls its static
// methods.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        private readonly Type _class;

        public AndroidJavaClass(string className)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                _class = _class ?? assembly.GetType(className);
            }
            if (_class == null)
            {
                throw new Exception("java.lang.ClassNotFoundException: " + className);
            }
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            MethodInfo method = _class.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
            if (method == null)
            {
                throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            }
            return (T)method.Invoke(null, args);
        }

        public void Dispose()
        {
        }
    }
}
