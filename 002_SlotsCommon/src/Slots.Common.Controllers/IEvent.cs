namespace Slots.Common.Controllers
{
    /// <summary>
    /// Marks a message that controllers publish and handle.
    /// </summary>
    public interface IEvent
    {
    }
}
