/*
 * Drives the bonus progress items from the CurrentLevelProgress part of a
 * Slot278GlobalProgressData snapshot. The UI control is built lazily on first use by looking up
 * "progress_bonus" in the slot scene, so the scene must be loaded before progress is set or a
 * denomination crossing is reported. Denomination crossings turn the items on or off through a
 * subscription made in the constructor and removed in Dispose.
 */
using System;
using Monosyne;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot278.Progress.Data;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot278.Progress.Controllers
{
    public class Slot278CurrentLevelProgressController: TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot278GlobalProgressData>, IDisposable
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IFramePulse _framePulse;
        private readonly Slot268DenominationController _denominationController;
        private readonly Lazy<Slot278ProgressUiControl> _uiControl;
        
        public Slot278CurrentLevelProgressController(ISlotSceneProvider sceneProvider, IFramePulse framePulse,
            Slot268DenominationController denominationController)
        {
            _sceneProvider = sceneProvider;
            _framePulse = framePulse;
            _denominationController = denominationController;
            // Deferred so the scene lookup runs on first access rather than at construction.
            _uiControl = new Lazy<Slot278ProgressUiControl>(CreateProgress);
            _denominationController.CrossedDenomination += OnDenominationCrossed;
        }

        private void OnDenominationCrossed(bool crossed)
        {
            // Enabling replays the stored value at once; disabling makes every item inactive, and
            // later values are still recorded.
            _uiControl.Value.SetEnabled(crossed);
        }

        private Slot278ProgressUiControl CreateProgress()
        {
            Slot278ProgressUiControl uiControl =
                new Slot278ProgressUiControl(_sceneProvider.SlotScene.FindById<ControlNode>("progress_bonus"));
            return uiControl;
        }

        public void SetProgress(Slot278GlobalProgressData data)
        {
            // Starts the item update without awaiting it and without the IsNew fill step used by
            // SetProgressAsync.
            _uiControl.Value.SetProgressAsync(data.CurrentLevelProgress.Value, CancellationToken.None);
        }

        public async Task SetProgressAsync(Slot278GlobalProgressData data, CancellationToken token)
        {
            // When IsNew is set, the items are first filled to Size so the finished level shows
            // complete, then set to the new value. Example: Size 5 and Value 1 activate all five
            // items, then leave one active.
            if (data.CurrentLevelProgress.IsNew)
            {
                await _uiControl.Value.SetProgressAsync(data.CurrentLevelProgress.Size, token);
            }
            
            await _uiControl.Value.SetProgressAsync(data.CurrentLevelProgress.Value, token);
            // A fixed 500 pause on the frame pulse, cancellable by the token, before the caller
            // continues.
            await GameTimer.Wait(500, _framePulse, token);
        }

        public void Dispose()
        {
            _denominationController.CrossedDenomination -= OnDenominationCrossed;
        }
    }
}
