/*
 * Runs the reel stop. The landing animators first process the current and previous spin responses.
 * The stop action from the action provider is then started on the frame pulse and tied to the
 * token. If building or starting that action throws, a blocking something-went-wrong popup is
 * opened instead.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.BlockingAction;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot354.Animations.Workers
{
    public class Slot354SlotStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _slotActionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        public Slot354SlotStopWorker(
            IFramePulse framePulse,
            ISlotActionProvider slotActionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IList<ILandingAnimator> landingAnimators,
            IMachineOpenPopupManager machineOpenPopupManager)
        {
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _machineOpenPopupManager = machineOpenPopupManager;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // Runs before the stop action is built and started, so the animators have processed
            // this response against the previous one before any landing animation plays.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            
            // The method is not async, so this catch covers only exceptions thrown while building
            // or starting the action; a fault or cancellation inside the returned task goes to the
            // caller and opens no popup.
            try
            {
                return _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token).WithCancellation(token);
            }
            catch (System.Exception)
            {
                return ShowSomethingWentWrongPopup(token);
            }
        }

        private Task ShowSomethingWentWrongPopup(CancellationToken token)
        {
            // Opens the popup with no input or result value, as a machine-sourced blocking action;
            // the returned task is the popup manager's own.
            return _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                Unit.Nothing,
                token,
                BlockingActionCommandType.SomethingWentWrongPopup,
                true,
                BlockingActionSource.Machine);
        }
    }
}
