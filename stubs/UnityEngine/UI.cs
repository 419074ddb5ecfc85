// Stand-in for Unity's UI components (the engine is not rebuilt here): only the members the
// game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        float current;

        // Kept within 0..1, as Unity's default slider.
        public float value { get { return current; } set { current = Math.Max(0, Math.Min(1, value)); } }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }
}
