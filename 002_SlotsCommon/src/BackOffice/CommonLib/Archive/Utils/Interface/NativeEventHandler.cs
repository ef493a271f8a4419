/*
 * Callback type receiving a container id, topic, event name and JSON string.
 */
namespace Slots.Common
{
    public delegate void NativeEventHandler(string containerId, string topic, string @event, string jsonString);
}
