/*
 * Drives the slot's progress bar from Slot307ProgressData. It remembers the last value shown so
 * each update can animate from there. Where it should, it plays a fill-to-full animation and an
 * indicator animation. The control is built lazily from the scene node "progress_bar", so the
 * scene must exist on first use.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot307.Configs;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot307.Progress
{
  public class Slot307ProgressController : ISlot307ProgressController, TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot307ProgressData>
  {
    /// <summary>
    /// Lazy defers the FindById until a method first touches the bar.
    /// </summary>
    private readonly Lazy<Slot307ProgressControl> _progress;
    private readonly Slot307ProgressConfig _progressConfig;
    private readonly ISlotSceneProvider _sceneProvider;
    /// <summary>
    /// Last value sent to the bar; both SetProgress and SetProgressAsync update it.
    /// </summary>
    private int _previousProgress;

    public Slot307ProgressController(ISlotSceneProvider sceneProvider, Slot307ProgressConfig progressConfig)
    {
      _sceneProvider = sceneProvider;
      _progressConfig = progressConfig;

      _progress = new Lazy<Slot307ProgressControl>(CreateProgress);
    }

    private Slot307ProgressControl CreateProgress()
    {
      return new Slot307ProgressControl(_sceneProvider.SlotScene.FindById<ControlNode>("progress_bar"));
    }

    private Task AnimateProgressAsync(CancellationToken token)
    {
      return _progress.Value.AnimateProgressAsync(token).WithCancellation(token);
    }

    public void SetProgress(Slot307ProgressData data)
    {
      // Instant set with no animation; it also seeds the value the next animated update starts
      // from.
      _previousProgress = data.Value;
      _progress.Value.SetProgress(data.Value, data.Size);
    }

    public async Task SetProgressAsync(Slot307ProgressData data, CancellationToken token)
    {
      var prevValue = _previousProgress;
      // The cycle counts as complete when the value falls, meaning it wrapped, or hits size. With
      // prev 3, size 10 and new 1, the bar animates 3→10 and the indicator then plays. With new 5,
      // it animates 3→5 only.
      var isNew = data.Value < prevValue || data.Value == data.Size;
      // Stored before any await, so a cancelled animation still leaves the new value as the start
      // point.
      _previousProgress = data.Value;
      // If the value is unchanged, nothing animates.
      if(data.Value != prevValue)
      {
        // The effect and the bar fill run together, and the method waits for both.
        await Task.WhenAll(AnimateProgressAsync(token), _progress.Value.SetProgressAsync(prevValue, isNew ? data.Size : data.Value, data.Size, _progressConfig.SmoothAnimDuration, token).WithCancellation(token));
        if(isNew)
          await _progress.Value.AnimationIndicatorAsync(token);
      }
    }

    public void SetEnabled(bool isEnabled)
    {
      _progress.Value.SetEnabled(isEnabled);
    }
  }
}
