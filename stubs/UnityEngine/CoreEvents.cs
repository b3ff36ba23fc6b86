// Stand-in for the engine's event system: pointer handler interfaces and EventSystem; the host delivers pointer events and clicks.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        static EventSystem current_;
        // A scene without one gets one on first use.
        public static EventSystem current => current_ ? current_ : current_ = new GameObject("EventSystem").AddComponent<EventSystem>();
        void OnEnable() => current_ = this;
        public bool IsPointerOverGameObject() => Host.PointerOverUI;
        public bool IsPointerOverGameObject(int pointerId) => Host.PointerOverUI;
    }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>Sends a pointer event ("down", "up", "click", "begindrag", "drag", "enddrag") to the nearest object,
        /// from target up to its root, that has an active handler for it. False if none took it.</summary>
        public static bool PointerEvent(GameObject target, string kind, Vector2 position = default)
        {
            var data = new PointerEventData { position = position };
            for (var t = target.transform; t != null; t = t._parent)
            {
                bool handled = false;
                foreach (var c in t.go.comps.ToArray())
                {
                    if (!(c is Behaviour b) || !b.isActiveAndEnabled) continue;
                    Action call = kind switch
                    {
                        "down" when c is IPointerDownHandler h => () => h.OnPointerDown(data),
                        "up" when c is IPointerUpHandler h => () => h.OnPointerUp(data),
                        "click" when c is IPointerClickHandler h => () => h.OnPointerClick(data),
                        "begindrag" when c is IBeginDragHandler h => () => h.OnBeginDrag(data),
                        "drag" when c is IDragHandler h => () => h.OnDrag(data),
                        "enddrag" when c is IEndDragHandler h => () => h.OnEndDrag(data),
                        _ => null
                    };
                    if (call == null) continue;
                    handled = true;
                    try { call(); } catch (Exception e) { Report(e); }
                }
                if (handled) return true;
            }
            return false;
        }

        /// <summary>Clicks the UI Button on the object: its onClick listeners run if it is interactable, active and enabled.</summary>
        public static bool Click(GameObject target)
        {
            var button = target.GetComponent<UI.Button>();
            if (button == null || !button.interactable || !button.isActiveAndEnabled) return false;
            try { button.onClick.Invoke(); } catch (Exception e) { Report(e); }
            return true;
        }
    }
}
