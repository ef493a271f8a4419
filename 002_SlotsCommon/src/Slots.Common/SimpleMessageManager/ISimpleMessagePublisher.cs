/*
 * Publishes an event by string key, with an optional payload that defaults to null.
 */
namespace Slots.Common.SimpleMessageManager
{
    using System.Threading.Tasks;

    public interface ISimpleMessagePublisher
    {
        Task PublishAsync(string eventKey, EventPayload payload = null);
    }
}
