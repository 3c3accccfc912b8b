using System;
using UnityEngine;

namespace LanvoRix
{
    /// <summary>
    /// Internal usage only
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal class PersistentAttribute : Attribute
    {
    }
}
