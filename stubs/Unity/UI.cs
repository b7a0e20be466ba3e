// Stand-in for the Unity engine (UnityEngine.UI and UnityEngine.Events): texts, buttons, images, scrollbars.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) EngineLoop.Call(() => a()); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        float fill = 1f;
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public class ButtonClickedEvent : UnityEvent { }

        /// <summary>A press reaches the listeners only while the button is active and interactable.</summary>
        public bool Press()
        {
            if (!gameObject.activeInHierarchy || !interactable) return false;
            onClick.Invoke();
            return true;
        }
    }

    public class Scrollbar : Component
    {
        float v;
        public float value { get => v; set => v = Math.Clamp(value, 0f, 1f); }
    }
}
