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
  }
}
