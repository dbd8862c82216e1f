// Stand-in for the Unity engine: the event-system types that src names. Nothing is drawn and no
// pointer exists: the handlers below are called by their callers (the host's taps, tests).
namespace UnityEngine.EventSystems
{
	/// <summary>Base of the UI components: the engine message Start as a protected virtual method, so
	/// that src can call base.</summary>
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Start() { }

		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		/// <summary>Screen position of the pointer.</summary>
		public Vector2 position { get; set; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
}
