// Stand-in for the Unity engine: the UI components, holding their values.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> calls = new List<Action>();

        public void AddListener(Action call) => calls.Add(call);

        public void Invoke()
        {
            foreach (Action call in calls.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// A plain class here, while Unity's RectTransform is a Transform component.
    /// </summary>
    public class RectTransform
    {
        public Vector2 sizeDelta;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public RectTransform rectTransform { get; } = new RectTransform();
    }

    public class Toggle : Component
    {
        public bool isOn;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
