/*
 * Sends the spin request to the spin facade. The request carries the current bet, slot id, request
 * GUID, touch area and multiplier, plus the last slot mode id received through Slot343ModeIdEvent.
 * The instance registers as a listener in its constructor and unregisters in Dispose. Before each
 * request the special icon is reset to its default state, and afterwards a non-null response is
 * passed to the response modifier.
 */
namespace TelmeRia.Slot.Slot.Slot343.SpinRequestor
{
    using System;
    using System.Threading.Tasks;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Maas.Request;
    using TelmeRia.Shared.Slot;
    using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.ReponseModifiers;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.SpinRequestor;
    using TelmeRia.Slot.Slot.Slot343.Events;
    using TelmeRia.Slot.Slot.Slot343.Progress;
    using Monosyne.Ext;
    using Slots.Common;
    using Slots.Common.API.Model.Machine;
    using Slots.Common.Network.ApiRequests;
    using Slots.Common.StagesBase;

    public class Slot343SpinRequestor : ISpinRequestor<SpinResponse>, IListener<Slot343ModeIdEvent>, IDisposable
    {
        private readonly IRequestGuidManager _requestGuidManager;
        private readonly ISpinFacadeProvider _spinFacadeProvider;
        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly IMultiplierDataProvider _multiplierDataProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseModifier<SpinResponse> _responseModifier;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStageHolder _stageHolder;
        private readonly ICurrentSlotIdStorage _machineIdProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot343IconModifier _iconModifier;
        /// <summary>
        /// The last SlotModeId received; it stays 0 until the first event arrives.
        /// </summary>
        private int _slotModeId;

        public Slot343SpinRequestor(
            ISpinFacadeProvider spinFacadeProvider,
            ITouchAreaProvider touchAreaProvider,
            IMultiplierDataProvider multiplierDataProvider,
            IBetManagerProvider betManagerProvider,
            IResponseModifier<SpinResponse> responseModifier,
            IResponseProvider<SpinResponse> responseProvider,
            IStageHolder stageHolder,
            ICurrentSlotIdStorage machineIdProvider,
            IRequestGuidManager requestGuidManager,
            IEventAggregator eventAggregator,
            Slot343IconModifier iconModifier)
        {
            _spinFacadeProvider = spinFacadeProvider;
            _touchAreaProvider = touchAreaProvider;
            _multiplierDataProvider = multiplierDataProvider;
            _betManagerProvider = betManagerProvider;
            _responseModifier = responseModifier;
            _responseProvider = responseProvider;
            _stageHolder = stageHolder;
            _machineIdProvider = machineIdProvider;
            _requestGuidManager = requestGuidManager;
            _eventAggregator = eventAggregator;
            _iconModifier = iconModifier;
            // Registering in the constructor lets mode id events reach the instance as soon as it
            // is built, before any spin.
            _eventAggregator.AddListener(this);
        }

        public async Task<SpinResponse> DoRequest()
        {
            _iconModifier.SetDefaultState();
            // Sends the stored mode id; Slot343ProgressComponent sends bar sizes, so this is 7, 10
            // or 15 once set.
            var extendedSpinData = new FrenzyExtendedSpinData { slotModeId = _slotModeId };
            // The "spin" GUID is cleared only after this await completes. If the request throws or
            // is cancelled, the key is left in place for the next call.
            var response = await _spinFacadeProvider.SpinFacade.ExtendedSpinAsync(
                _betManagerProvider.BetManager,
                _machineIdProvider.CurrentSlotId,
                _requestGuidManager.GetOrCreate("spin").ToString(),
                _touchAreaProvider.TouchArea,
                _multiplierDataProvider.GetMultiplier(),
                extendedSpinData,
                _stageHolder.CurrentStage.StageCancellationToken);
            _requestGuidManager.Clear("spin");

            // The cheat selection is reset after every completed request.
            _touchAreaProvider.TouchArea.LastCheat = ApiRequest.Cheat.None.Value();
            // A null response skips the modifier and is returned as null.
            if (response != null)
            {
                // The modifier receives both the new response and the provider's current response.
                _responseModifier.Modify(response, _responseProvider.Current);
            }

            return response;
        }

        public void Handle(Slot343ModeIdEvent message)
        {
            _slotModeId = message.SlotModeId;
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
