// Stand-in for Unity's UI and event system (UnityEngine.UI: Text, Image, Button;
// UnityEngine.Events: UnityEvent, UnityAction; UnityEngine.EventSystems: EventSystem). The host's
// tap (Engine.Tap) says which UI object, if any, is under the pointer.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick { get; private set; } = new UnityEvent();

        internal override Component Clone(GameObject owner)
        {
            Button b = (Button)base.Clone(owner);
            b.onClick = new UnityEvent();
            return b;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        /// <summary>
        /// The event system last made, the one of the scene loaded.
        /// </summary>
        public static EventSystem current { get; private set; }

        public EventSystem()
        {
            current = this;
        }
        /// <summary>
        /// The UI object of this frame's tap, which a tap selects.
        /// </summary>
        public GameObject currentSelectedGameObject
        {
            get { return Engine.tapped; }
        }
        public bool IsPointerOverGameObject()
        {
            return Engine.tapped != null;
        }
    }
}
