// Engine stand-in: the UI widgets that the scripts set (text, button, image, slider, input field)
// and the event type that an input field raises. They keep state; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();
        public void AddListener(Action<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg)
        {
            foreach (var call in listeners.ToArray()) call(arg);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        float current;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }

    /// <summary>Setting the text, typed or by code, raises onValueChanged when it changes.</summary>
    public class InputField : Selectable
    {
        string current = "";

        public class OnChangeEvent : UnityEvent<string> { }

        public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();

        public string text
        {
            get => current;
            set
            {
                string next = value ?? "";
                if (next == current) return;
                current = next;
                onValueChanged.Invoke(current);
            }
        }
    }
}
