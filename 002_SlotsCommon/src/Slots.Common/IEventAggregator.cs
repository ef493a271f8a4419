namespace Slots.Common
{
    /// <summary>
    /// Online dispatcher: publishes messages to the listeners (IListener&lt;TMessage&gt;) that it holds.
    /// </summary>
    public interface IEventAggregator : IEventPublisher, IEventSubscriptionManager
    {
    }
}
