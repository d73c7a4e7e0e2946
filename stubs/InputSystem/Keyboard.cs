// Stand-in for the Input System's keyboard device (UnityEngine.InputSystem.Keyboard): keys the host holds down for one frame.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem.Controls
{
    public class KeyControl
    {
        public bool isPressed { get; internal set; }
    }
}

namespace UnityEngine.InputSystem
{
    public class Keyboard
    {
        readonly Dictionary<string, KeyControl> keys = new Dictionary<string, KeyControl>(StringComparer.OrdinalIgnoreCase);

        public static Keyboard current { get; } = new Keyboard();

        public KeyControl spaceKey => Key("space");

        internal KeyControl Key(string name)
        {
            if (!keys.TryGetValue(name, out var key)) keys[name] = key = new KeyControl();
            return key;
        }
    }
}
