/*
 * Drives the reel stop. Unless fast spin is enabled, it first hands the current and previous
 * responses to the landing animators. It then starts the stop action on the frame pulse. If
 * starting that action throws synchronously, it returns the task that opens the
 * something-went-wrong popup instead.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot409.Worker
{
    /// <summary>
    /// Installs animation responses process and show reels spin animation
    /// </summary>
    public class Slot409MakeRequestToStopWorker : IWorker
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFramePulse _framePulse;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly ISlotActionProvider _stopActionProvider;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        /// <inheritdoc />
        public Slot409MakeRequestToStopWorker(IList<ILandingAnimator> landingAnimators, IResponseProvider<SpinResponse> responseProvider,
            IFramePulse framePulse, IMachineOpenPopupManager machineOpenPopupManager, ISlotActionProvider stopActionProvider,
            FastSpinDataProvider fastSpinDataProvider)
        {
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            _machineOpenPopupManager = machineOpenPopupManager;
            _stopActionProvider = stopActionProvider;
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        /// <inheritdoc />
        public Task DoWorkAsync(CancellationToken token)
        {
            // With fast spin enabled, the landing animators never see this response.
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            }
            
            // The try covers only exceptions thrown while getting and starting the action. The
            // task is returned without being awaited, so a fault raised later inside it is not
            // caught here.
            try
            {
                return _framePulse.StartActionSafeAsync(_stopActionProvider.GetAction(), token).WithCancellation(token);
            }
            catch (Exception)
            {
                return ShowSomethingWentWrongPopup(token);
            }
        }

        /// <summary>
        /// Unit.Nothing is passed because the popup takes no input and gives no result.
        /// </summary>
        private Task ShowSomethingWentWrongPopup(CancellationToken token)
        {
            return _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token);
        }
    }
}
