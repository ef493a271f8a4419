namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using System;

  using Monosyne.Events;
  using Monosyne.Events.Filters;

  /// <typeparam name="T">event type constriant</typeparam>
  public class CaptureEventFilter<T> : AbstractEventFilter
    where T : Event
  {
    private Action<T> _actionHandler;

    public CaptureEventFilter(Action<T> actionHandler)
    {
      _actionHandler = actionHandler;
    }

    /// <summary>Hands an event of type T to the handler and lets it go on.</summary>
    public override bool FilterEvent(IEventListener listener, Event e)
    {
      if (e is T capturedEvent)
      {
        _actionHandler?.Invoke(capturedEvent);
      }

      return false;
    }
  }
}
