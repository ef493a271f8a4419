/*
 * Multi-engine spin requestor that passes each received response's view reels through an
 * IViewReelsModifier before the base class handles the response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Slot.MultiEngine;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot269.Chips
{
    internal class Slot269SpinRequestor : MultiEngineSpinRequestor
    {
        private readonly IViewReelsModifier _modifier;

        /// <summary>
        /// Every argument except the modifier is forwarded to the base constructor, and
        /// animEngineIndex defaults to -1.
        /// </summary>
        public Slot269SpinRequestor(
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
            IViewReelsModifier modifier,
            ICurrentSlotIdStorage machineIdProvider, int animEngineIndex = -1) : 
            base(requestGuidManager, spinFacadeProvider, touchAreaProvider, multiplierDataProvider, betManagerProvider, stageHolder, responseHolder, reelMapping, reelEngines, slotParams, responseProvider, machineIdProvider, animEngineIndex)
        {
            _modifier = modifier;
        }

        protected override void UpdateOnResponseReceived(SpinResponse response)
        {
            // Modification comes first so that the base handling sees the rewritten icon ids. The
            // call changes response.ViewReels itself rather than a copy it makes here.
            _modifier.Modify(response.ViewReels);
            base.UpdateOnResponseReceived(response);
        }
    }
}
