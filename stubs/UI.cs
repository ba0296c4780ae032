// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: UI state and pointer events only, nothing drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke()
        {
            foreach (var l in listeners.ToArray()) Engine.Guard(() => l());
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; }
    public class Scrollbar : Behaviour { public float value; }
    public class InputField : Behaviour { public string text = ""; }
    public class Button : Behaviour { public UnityEvent onClick = new UnityEvent(); }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public int pointerId;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        /// <summary>
        /// In this stub current is set once in Awake and never cleared; in Unity it follows
        /// whichever EventSystem is enabled.
        /// </summary>
        void Awake() { current = this; }

        /// <summary>True while that pointer is pressed on a UI object.</summary>
        public bool IsPointerOverGameObject(int pointerId) => pointerId == 0 && Input.down && Engine.pressedUI != null;
    }
}
