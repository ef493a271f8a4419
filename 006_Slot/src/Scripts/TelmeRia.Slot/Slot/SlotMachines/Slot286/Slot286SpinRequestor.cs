/*
 * Extends the multi-engine spin requestor with a consistency check after each spin response. Once
 * the base class has applied the response, the reel engines are scanned. If any active engine is
 * not the one for the slot switcher's current mode, the something-went-wrong popup is opened.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot286
{
    public class Slot286SpinRequestor : MultiEngineSpinRequestor
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ISlotSwitcher _slotSwitcher;

        public Slot286SpinRequestor(
            IRequestGuidManager requestGuidManager, 
            ISpinFacadeProvider spinFacadeProvider, 
            ITouchAreaProvider touchAreaProvider,
            IMultiplierDataProvider multiplierDataProvider, 
            IBetManagerProvider betManagerProvider, 
            IStageHolder stageHolder,
            IMultiEngineResponseHolder responseHolder, 
            IMultiEngineReelMapping reelMapping, 
            IMultiReelEngine reelEngines,
            IMultiEngineSlotParams slotParams, 
            IResponseProvider<SpinResponse> responseProvider, 
            ICurrentSlotIdStorage machineIdProvider, 
            IMachineOpenPopupManager popupManager, 
            ISlotSwitcher slotSwitcher,
            int animEngineIndex = -1)
            : base(requestGuidManager, spinFacadeProvider, touchAreaProvider, multiplierDataProvider,
                betManagerProvider, stageHolder, responseHolder, reelMapping, reelEngines, slotParams, responseProvider, machineIdProvider,
                animEngineIndex)
        {
            _popupManager = popupManager;
            _slotSwitcher = slotSwitcher;
        }

        protected override void UpdateOnResponseReceived(SpinResponse response)
        {
            base.UpdateOnResponseReceived(response);
            // The returned task is not awaited, so this method returns before the check and any
            // popup have finished.
            VerifyCurrentModeAsync();
        }

        /// <summary>
        /// Inactive engines are ignored, so having no active engine opens nothing.
        /// </summary>
        private async Task VerifyCurrentModeAsync()
        {
            for (var i = 0; i < _reelEngines.ReelEngines.Count; i++)
            {
                // For example, with CurrentMode 2, engine 2 being active passes, but an active
                // engine 0 opens the popup.
                if (_reelEngines.ReelEngines[i].Active && i != _slotSwitcher.CurrentMode)
                {
                    await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, System.Threading.CancellationToken.None);
                    // The scan stops after the first mismatch, so several wrongly active engines
                    // still open only one popup.
                    return;
                }
            }
        }
    }
}
