using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.ResponseProcessors;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// The spin of a slot whose server response is mended before the game reads it: like <see cref="SpinRequestor"/>,
    /// but the server's response is handed to the slot's <see cref="IResponseProcessor"/> before it is converted.
    /// </summary>
    public class ProcessableSpinRequestor : ISpinRequestor<SpinResponse>
    {
        private const string SpinRoute = "spin";

        private readonly ISpinFacadeProvider _spinFacadeProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly ICurrentSlotIdStorage _machineIdProvider;
        private readonly IRequestGuidManager _requestGuidManager;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProcessor _responseProcessor;

        public ProcessableSpinRequestor(ISpinFacadeProvider spinFacadeProvider, IBetManagerProvider betManagerProvider,
            ICurrentSlotIdStorage machineIdProvider, IRequestGuidManager requestGuidManager, IStageHolder stageHolder,
            IResponseProcessor responseProcessor)
        {
            _spinFacadeProvider = spinFacadeProvider;
            _betManagerProvider = betManagerProvider;
            _machineIdProvider = machineIdProvider;
            _requestGuidManager = requestGuidManager;
            _stageHolder = stageHolder;
            _responseProcessor = responseProcessor;
        }

        public async Task<SpinResponse> DoRequest()
        {
            var response = await _spinFacadeProvider.SpinFacade.SpinAsync(
                _betManagerProvider.BetManager,
                _machineIdProvider.CurrentSlotId,
                _requestGuidManager.GetOrCreate(SpinRoute).ToString(),
                null,
                null,
                _stageHolder.CurrentStage.StageCancellationToken,
                _responseProcessor.ProcessResponse);
            _requestGuidManager.Clear(SpinRoute);

            return response;
        }
    }
}
