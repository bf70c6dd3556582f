// Replacement for the CrossPlatformInput standard asset: named virtual axes and buttons that
// input scripts write and the game's readers read.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();
        private static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static void RegisterVirtualAxis(VirtualAxis axis)
        {
            if (axes.ContainsKey(axis.name))
                Debug.LogError("Virtual axis " + axis.name + " is registered already");
            else
                axes.Add(axis.name, axis);
        }

        public static void UnRegisterVirtualAxis(string name) => axes.Remove(name);

        /// <summary>0 for an axis that is not registered.</summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out VirtualAxis axis) ? axis.value : 0;

        public static void SetButtonDown(string name) => buttonsDown.Add(name);
        public static void SetButtonUp(string name) => buttonsDown.Remove(name);
        public static bool GetButton(string name) => buttonsDown.Contains(name);

        public class VirtualAxis
        {
            public readonly string name;
            internal float value;

            public VirtualAxis(string name)
            {
                this.name = name;
            }

            public void Update(float value) => this.value = value;
        }
    }
}
