// Stands in for the Unity engine (no renderer, no physics): UI components, UnityEvent and the
// pointer/drag event interfaces. Nothing is drawn; the host clicks buttons through OnPointerClick.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    // Persistent listeners stand for the inspector's wiring: RemoveAllListeners keeps them and a
    // copy made by Instantiate shares them; runtime listeners (AddListener) are not copied.
    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase CopyForInstantiate();
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> persistent = new List<UnityAction>();
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void AddPersistentListener(UnityAction call) => persistent.Add(call);
        public void Invoke() { foreach (var call in persistent.Concat(calls).ToArray()) call(); }
        internal override UnityEventBase CopyForInstantiate() => new UnityEvent { persistent = new List<UnityAction>(persistent) };
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        // A click does nothing unless the button is interactable, enabled and active.
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!interactable || !enabled || !gameObject.activeInHierarchy) return;
            try { onClick.Invoke(); }
            catch (Exception e) { Engine.LogException(e); }
        }
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        float _fillAmount = 1f;
        public Sprite overrideSprite { get; set; }
        public float fillAmount { get => _fillAmount; set => _fillAmount = Mathf.Clamp01(value); }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
