// Stand-in for Unity's UI system: UnityEngine.UI (graphics, selectables), UnityEngine.Events (UnityEvent) and UnityEngine.EventSystems (EventSystem).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // Only listeners added in code (runtime listeners); Instantiate does not copy them.
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();
        public void RemoveAllListeners() => calls.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in calls.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        internal static EventSystem last;

        // The most recently created one; one is made on first use if there is none.
        public static EventSystem current
        {
            // Unity's EventSystem.current returns null when there is no event system, rather than
            // creating one.
            get { if (!last) new GameObject("EventSystem").AddComponent<EventSystem>(); return last; }
        }

        public int pixelDragThreshold { get; set; } = 10;
        // The host says whether the pointer is over the interface (Engine.PointerOverUI).
        public bool IsPointerOverGameObject() => Engine.PointerOverUI;
        /// <summary>
        /// The pointer id is ignored, while Unity checks that particular pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) => Engine.PointerOverUI;
        internal override void Added() => last = this;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1);
        internal override bool NeedsRect => true;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public Text() { color = new Color(0.196f, 0.196f, 0.196f); }
        public string text { get; set; } = "";
        public Font font { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; } = new ColorBlock { normalColor = new Color(1, 1, 1), highlightedColor = new Color(0.96f, 0.96f, 0.96f) };
        internal override bool NeedsRect => true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();
        internal override void Cloned() { base.Cloned(); onClick = new ButtonClickedEvent(); }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on = true;

        // Setting a different value fires onValueChanged with it.
        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }

        internal override void Cloned() { base.Cloned(); onValueChanged = new ToggleEvent(); }
    }

    public class Scrollbar : Selectable
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }

    public class Slider : Selectable { }

    public class ScrollRect : UIBehaviour
    {
        public bool horizontal { get; set; } = true;
        public Scrollbar horizontalScrollbar { get; set; }
        internal override bool NeedsRect => true;
    }
}
