/*
 * Base for frenzy play modes that pairs each lifecycle step with an event. Every public method
 * first sends the matching frenzy event through the aggregator, then runs the subclass hook and
 * returns that hook's task. The send is started but not awaited here.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode;

public abstract class FrenzyPlayModeControllerBase : IFrenzyPlayModeController
{
    private readonly IEventAggregator _eventAggregator;

    protected FrenzyPlayModeControllerBase(IEventAggregator eventAggregator)
    {
        _eventAggregator = eventAggregator;
    }

    public Task FrenzyCreatedAsync(CancellationToken token)
    {
        // False marks a fresh creation, as opposed to a restore.
        _eventAggregator.SendMessageAsync(new FrenzyCreatedEvent(false));
        return OnFrenzyCreatedAsync(token);
    }

    public Task FrenzyRestoredAsync(CancellationToken token)
    {
        // Restore sends the same event type as creation but with the flag set to true. The state
        // provider reads this as Restored.
        _eventAggregator.SendMessageAsync(new FrenzyCreatedEvent(true));
        return OnFrenzyRestoredAsync(token);
    }

    public Task FrenzyStartedAsync(CancellationToken token)
    {
        _eventAggregator.SendMessageAsync<FrenzyStartedEvent>();
        return OnFrenzyStartedAsync(token);
    }

    public Task FrenzyCompletedAsync(CancellationToken token)
    {
        _eventAggregator.SendMessageAsync<FrenzyCompletedEvent>();
        return OnFrenzyCompletedAsync(token);
    }

    /// <summary>
    /// Subclasses supply the work for each step. Returning Task.CompletedTask is enough when a step
    /// needs none.
    /// </summary>
    protected abstract Task OnFrenzyCreatedAsync(CancellationToken token);
    protected abstract Task OnFrenzyRestoredAsync(CancellationToken token);
    protected abstract Task OnFrenzyStartedAsync(CancellationToken token);
    protected abstract Task OnFrenzyCompletedAsync(CancellationToken token);
}
