/*
 * Sends a multi engine slot's spin through the spin facade, then hands any non-null response to
 * the response holder updater built in the constructor, which splits it over the engines. The
 * "spin" request GUID is fetched before the call and cleared only after the awaited call returns.
 * A call that throws or is cancelled therefore skips the clear and does not update the holder.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ResponseUpdater;
using TelmeRia.Slot.MultiEngine;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// The spin request of a multi engine slot: spins at the server with the bet, the touch area and the multiplier,
    /// then splits the response over the reel engines into the response holder.
    /// </summary>
    public class MultiEngineSpinRequestor : ISpinRequestor<SpinResponse>
    {
        /// <summary>
        /// Protected so subclasses can reach the engines; it is the same engines object the updater
        /// was given.
        /// </summary>
        protected readonly IMultiReelEngine _reelEngines;

        private readonly IRequestGuidManager _requestGuidManager;
        private readonly ISpinFacadeProvider _spinFacadeProvider;
        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly IMultiplierDataProvider _multiplierDataProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IStageHolder _stageHolder;
        private readonly ICurrentSlotIdStorage _machineIdProvider;
        /// <summary>
        /// Built once here from the holder, mapping, engines, slot params and response provider; it
        /// does the splitting of every response.
        /// </summary>
        private readonly MultiEngineResponseHolderUpdater _responseHolderUpdater;

        /// <summary>
        /// animEngineIndex defaults to -1 and is handed to the updater unchanged.
        /// </summary>
        public MultiEngineSpinRequestor(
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
            int animEngineIndex = -1)
        {
            _requestGuidManager = requestGuidManager;
            _spinFacadeProvider = spinFacadeProvider;
            _touchAreaProvider = touchAreaProvider;
            _multiplierDataProvider = multiplierDataProvider;
            _betManagerProvider = betManagerProvider;
            _stageHolder = stageHolder;
            _reelEngines = reelEngines;
            _machineIdProvider = machineIdProvider;
            _responseHolderUpdater = new MultiEngineResponseHolderUpdater(responseHolder, reelMapping, reelEngines,
                slotParams, responseProvider, animEngineIndex);
        }

        public virtual async Task<SpinResponse> DoRequest()
        {
            // Every input is read at call time: the bet manager, slot id, touch area and
            // multiplier as they are now, and the current stage's cancellation token.
            var response = await _spinFacadeProvider.SpinFacade.SpinAsync(
                _betManagerProvider.BetManager,
                _machineIdProvider.CurrentSlotId,
                _requestGuidManager.GetOrCreate("spin").ToString(),
                _touchAreaProvider.TouchArea,
                _multiplierDataProvider.GetMultiplier(),
                _stageHolder.CurrentStage.StageCancellationToken);
            // Reached only when the spin completes without throwing, so a failed or cancelled spin
            // keeps its GUID.
            _requestGuidManager.Clear("spin");

            // A null response skips the update and is returned to the caller as null.
            if (response != null)
            {
                UpdateOnResponseReceived(response);
            }

            return response;
        }

        /// <summary>
        /// Virtual so a slot can replace or extend the split; it runs before DoRequest returns the
        /// response.
        /// </summary>
        protected virtual void UpdateOnResponseReceived(SpinResponse response)
        {
            _responseHolderUpdater.UpdateOnResponseReceived(response);
        }
    }
}
