// Stand-in for Unity's UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: the
// graphics keep their state, input goes to the first object upwards that handles it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T>(T arg);

    public abstract class UnityEventBase { }

    public class UnityEvent<T> : UnityEventBase
    {
        readonly List<UnityAction<T>> calls = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> call) { calls.Add(call); }
        public void Invoke(T arg) { foreach (var c in calls.ToList()) c(arg); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position, delta;
        public GameObject pointerEnter;
        public Camera pressEventCamera;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public static class ExecuteEvents
    {
        // As in Unity: the first object from target upwards with an enabled handler gets the event,
        // on every such handler it has. Returns that object, or null.
        public static GameObject ExecuteHierarchy<T>(GameObject target, Action<T> call)
        {
            for (var t = target ? target.transform : null; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers) call((T)(object)h);
                return t.gameObject;
            }
            return null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// This method does nothing here, whereas Unity resizes the RectTransform to the sprite's
        /// size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    /// <summary>
    /// This Button has no onClick and handles no pointer event, whereas Unity's Button invokes
    /// onClick when it is clicked.
    /// </summary>
    public class Button : Selectable { }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on;
        public bool isOn
        {
            get { return on; }
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
        public void OnPointerClick(PointerEventData eventData) { if (interactable) isOn = !isOn; }
    }

    public class Slider : Selectable
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float minValue, maxValue = 1;
        float current;
        public float value
        {
            get { return current; }
            set
            {
                float v = Math.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
        public float matchWidthOrHeight;
    }
}
