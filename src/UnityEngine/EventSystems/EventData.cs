namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The base type of every handler interface in EventInterfaces.cs.
    /// </summary>
    public interface IEventSystemHandler
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public class AxisEventData : BaseEventData
    {
    }
}
