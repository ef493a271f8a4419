/*
 * Runs the regular reel-stop step of a spin. It first hands the current and previous spin
 * responses to the landing animators, then plays the slot's stop action on the frame pulse. If the
 * action is cancelled, the step ends quietly. Any other failure opens a blocking error popup
 * instead of letting the exception escape the worker.
 */
using System;
using System.Threading;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot390.FlyIcons;
using TelmeRia.Slot.Slot.Slot390.Progression;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390RegularStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly Slot390FlyIconsController _flyIconsController;
        private readonly ISlotActionProvider _slotActionProvider;
        private readonly Core.ReelNetAPI.IResponseProvider<SpinResponse> _responseProvider;
        private readonly System.Collections.Generic.IList<ILandingAnimator> _landingAnimators;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly Slot390BowlsController _bowlController;
        private readonly IStageHolder _stageHolder;
        private readonly ICondition _isFastSpin;

        public Slot390RegularStopWorker(
            IFramePulse framePulse,
            Slot390FlyIconsController flyIconsController,
            ISlotActionProvider slotActionProvider,
            Core.ReelNetAPI.IResponseProvider<SpinResponse> responseProvider,
            System.Collections.Generic.IList<ILandingAnimator> landingAnimators,
            IMachineOpenPopupManager machineOpenPopupManager,
            Slot390BowlsController bowlController,
            IStageHolder stageHolder)
        {
            _framePulse = framePulse;
            _flyIconsController = flyIconsController;
            _slotActionProvider = slotActionProvider;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _machineOpenPopupManager = machineOpenPopupManager;
            _bowlController = bowlController;
            _stageHolder = stageHolder;
        }

        public async System.Threading.Tasks.Task DoWorkAsync(CancellationToken token)
        {
            // This runs before the stop action, so the animators already have the new response
            // when the reels land. It sits outside the try, so a throw here is not turned into the
            // popup and leaves DoWorkAsync directly.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);

            try
            {
                // The token goes both to starting the action and, through WithCancellation, to the
                // await itself. Cancellation is then expected to surface as
                // OperationCanceledException, which is ignored below.
                await _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            catch (Exception e)
            {
                // The popup is awaited, so the worker does not complete until the popup call
                // itself has completed.
                await ShowSomethingWentWrongPopup(token);
            }
        }
        /// <summary>
        /// Opens the shared something-went-wrong popup with Unit for both input and result. It
        /// disables the machine with a pause while the popup is shown and tags the blocking source
        /// as stage cancellation. The value true is passed through as the manager's own option.
        /// </summary>
        private System.Threading.Tasks.Task ShowSomethingWentWrongPopup(CancellationToken token)
        {
            return _machineOpenPopupManager
                .OpenPopupAsync<TelmeRia.Shared.Popups.SomethingWentWrong.SlotSomethingWentWrongPopupController, Monosyne.Unit, Monosyne.Unit>(
                    Monosyne.Unit.Nothing,
                    token,
                    Slots.Common.BlockingAction.BlockingActionCommandType.DisableWithPause,
                    true,
                    Slots.Common.BlockingAction.BlockingActionSource.StageCancellation);
        }
    }
}
