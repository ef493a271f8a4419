/*
 * Wraps the progress bar node with its effect and indicator children. It sets values instantly or
 * smoothly, switches between shown and dimmed, and plays the effect and indicator animations. The
 * nodes are looked up once by id in the constructor.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot166;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot307.Progress
{
  public class Slot307ProgressControl
  {
    private readonly ControlNode _container;
    private readonly ProgressBarNode _progress;
    private readonly ContainerNode _progressEffect;
    private readonly ContainerNode _progressIndicator;
    public Slot307ProgressControl(ControlNode container)
    {
      _container = container;
      _progress = _container.FindById<ProgressBarNode>("progress");
      _progressEffect = _container.FindById<ContainerNode>("progress_effect");
      _progressIndicator = _container.FindById<ContainerNode>("indicator");
    }

    public void SetProgress(int value, int size)
    {
      // Sets the bar to value out of size, starting from 0, with no animation.
      _progress.Numeric.SetValues(0, value, size);
    }

    /// <summary>
    /// Duration is passed straight to Slot166Helper.SmoothUpdate in whatever unit it expects.
    /// </summary>
    public Task SetProgressAsync(int from, int to, int size, int duration, CancellationToken token)
    {
      var progressBarAction = Slot166Helper.SmoothUpdate(_progress, 0, size, from, to, duration);
      // The sequence first sets the bar to the target value, then runs the smooth update from
      // `from` to `to`. It runs on the bar's FramePulse and stops when the token is cancelled.
      var action = new SequenceInterval(new FuncIntervalAction(() => SetProgress(to, size)), progressBarAction);
      return _progress.FramePulse.StartActionAsync(action, token);
    }

    public void SetEnabled(bool isEnabled)
    {
      // Any false value posts "dimmed", so the bar stays visible but in its dimmed state.
      _container.PostStateMachineEvent(isEnabled ? "show" : "dimmed");
    }

    public Task AnimationIndicatorAsync(CancellationToken token)
    {
      //Warn: почему то не работало без метода расширения
      return _progressIndicator.PostStateMachineEventAsync("anim", token);
    }

    public Task AnimateProgressAsync(CancellationToken token)
    {
      //Warn: почему то не работало без метода расширения
      return _progressEffect.PostStateMachineEventAsync("anim", token);
    }
  }
}
