/*
 * Stand-in for Unity's UI (UnityEngine.UI): buttons with click listeners, images, texts and a
 * slider whose value stays within 0..1. Nothing is drawn; the host prints what is on screen.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action listener) => listeners.Add(listener);
            public void RemoveAllListeners() => listeners.Clear();

            public void Invoke()
            {
                foreach (Action listener in listeners.ToArray())
                    listener();
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float current;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, 1f);
        }
    }
}
