/*
 * Sends a Slot280 spin request built from the bet manager, current slot id, a request guid, the
 * touch area, the multiplier and the current server slot mode. It can be cancelled through the
 * current stage's token. When the reply arrives, it clears the spin guid and the touch area's last
 * cheat. A non-null reply is passed to the response modifier, which also sees the previous current
 * response, and then to the response updater before it is returned.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.ResponseUpdater;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.Network.ApiRequests;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot280.SpinRequestor
{
    internal class Slot280SpinRequestor : ISpinRequestor<SpinResponse>
    {
        private readonly IRequestGuidManager _requestGuidManager;
        private readonly ISpinFacadeProvider _spinFacadeProvider;
        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly IMultiplierDataProvider _multiplierDataProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseModifier<SpinResponse> _responseModifier;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStageHolder _stageHolder;
        private readonly ISlot280SlotModeHolder _slotModeHolder;
        private readonly ICurrentSlotIdStorage _machineIdProvider;
        private readonly IResponseUpdater<SpinResponse> _responseUpdater;

        public Slot280SpinRequestor(
            ISpinFacadeProvider spinFacadeProvider,
            ITouchAreaProvider touchAreaProvider,
            IMultiplierDataProvider multiplierDataProvider,
            IBetManagerProvider betManagerProvider,
            IResponseModifier<SpinResponse> responseModifier,
            IResponseProvider<SpinResponse> responseProvider,
            IStageHolder stageHolder,
            ISlot280SlotModeHolder slotModeHolder,
            ICurrentSlotIdStorage machineIdProvider,
            IRequestGuidManager requestGuidManager,
            IResponseUpdater<SpinResponse> responseUpdater)
        {
            _spinFacadeProvider = spinFacadeProvider;
            _touchAreaProvider = touchAreaProvider;
            _multiplierDataProvider = multiplierDataProvider;
            _betManagerProvider = betManagerProvider;
            _responseModifier = responseModifier;
            _responseProvider = responseProvider;
            _stageHolder = stageHolder;
            _slotModeHolder = slotModeHolder;
            _machineIdProvider = machineIdProvider;
            _requestGuidManager = requestGuidManager;
            _responseUpdater = responseUpdater;
        }

        /// <summary>
        /// Returns the server response, or null if the facade returns null; the modifier and
        /// updater are skipped for null.
        /// </summary>
        public async Task<SpinResponse> DoRequest()
        {
            // The guid is taken under the "spin" key. If the awaited call throws, the Clear and
            // cheat reset below never run.
            var response = await _spinFacadeProvider.SpinFacade.ExtendedSpinAsync(_betManagerProvider.BetManager,
                _machineIdProvider.CurrentSlotId, _requestGuidManager.GetOrCreate("spin").ToString(), _touchAreaProvider.TouchArea,
                _multiplierDataProvider.GetMultiplier(),
                new Slot280ExtendedSpinData
                {
                    slotModeId = _slotModeHolder.CurrentServerMode,
                } as IExtendedSpinData,
                _stageHolder.CurrentStage.StageCancellationToken);
            // The guid and the cheat are reset whether or not a response came back.
            _requestGuidManager.Clear("spin");
            _touchAreaProvider.TouchArea.LastCheat = default(ApiRequest.Cheat).Value();

            if (response != null)
            {
                // The modifier runs before the updater, receiving both the new response and the
                // response still held as current.
                _responseModifier.Modify(response, _responseProvider.Current);
                _responseUpdater.UpdateOnResponseReceived(response);
            }

            return response;
        }
    }
}
