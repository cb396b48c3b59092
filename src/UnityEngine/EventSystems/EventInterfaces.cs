/*
 * Declares the event vocabulary: a flags enum marking whether an event was consumed, an enum
 * naming the trigger kinds, one single-method handler interface per trigger kind, and a
 * move-direction enum. Each handler interface extends IEventSystemHandler, so one component can
 * implement several of them. Pointer, drag, drop and scroll callbacks receive PointerEventData,
 * OnMove receives AxisEventData, and selection, submit and cancel callbacks receive BaseEventData.
 */
using System;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Unused is zero, so Used is the only bit; a bitwise AND with Used tests whether an event was
    /// consumed.
    /// </summary>
    [Flags]
    public enum EventHandle
    {
        Unused = 0,
        Used = 1,
    }

    /// <summary>
    /// The values are implicit, from PointerEnter = 0 through Cancel = 16, and each of the 17 has a
    /// matching handler interface below.
    /// </summary>
    public enum EventTriggerType
    {
        PointerEnter,
        PointerExit,
        PointerDown,
        PointerUp,
        PointerClick,
        Drag,
        Drop,
        Scroll,
        UpdateSelected,
        Select,
        Deselect,
        Move,
        InitializePotentialDrag,
        BeginDrag,
        EndDrag,
        Submit,
        Cancel,
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface ICancelHandler : IEventSystemHandler
    {
        void OnCancel(BaseEventData eventData);
    }

    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IInitializePotentialDragHandler : IEventSystemHandler
    {
        void OnInitializePotentialDrag(PointerEventData eventData);
    }

    /// <summary>
    /// Movement arrives as AxisEventData, not as pointer data.
    /// </summary>
    public interface IMoveHandler : IEventSystemHandler
    {
        void OnMove(AxisEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IScrollHandler : IEventSystemHandler
    {
        void OnScroll(PointerEventData eventData);
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }

    public interface IUpdateSelectedHandler : IEventSystemHandler
    {
        void OnUpdateSelected(BaseEventData eventData);
    }

    /// <summary>
    /// The four real directions take 0 to 3, and None comes after them as 4.
    /// </summary>
    public enum MoveDirection
    {
        Left,
        Up,
        Right,
        Down,
        None,
    }
}
