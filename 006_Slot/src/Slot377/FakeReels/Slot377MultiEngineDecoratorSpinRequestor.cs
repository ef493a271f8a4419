/*
 * Extends the multi-engine spin requestor so that responses without view reels skip the base
 * update. Every constructor argument, including animEngineIndex with its default of -1, passes
 * straight to the base.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot377.Decorators
{
    public class Slot377MultiEngineDecoratorSpinRequestor : MultiEngineDecoratorSpinRequestor
    {
        public Slot377MultiEngineDecoratorSpinRequestor(
            ISpinRequestor<SpinResponse> spinRequestor,
            IMultiEngineResponseHolder responseHolder,
            IMultiEngineReelMapping reelMapping,
            IMultiReelEngine reelEngines,
            IMultiEngineSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            int animEngineIndex = -1
        ) : base(
            spinRequestor,
            responseHolder,
            reelMapping,
            reelEngines,
            slotParams,
            responseProvider,
            animEngineIndex
        ) { }

        /// <summary>
        /// When ViewReels is null or empty, the method returns before the base method runs, so none
        /// of the base processing happens for that response. Every other response goes through the
        /// base unchanged.
        /// </summary>
        protected override void UpdateOnResponseReceived(SpinResponse response)
        {
            if (response.ViewReels.IsNullOrEmpty())
                return;

            base.UpdateOnResponseReceived(response);
        }
    }
}
