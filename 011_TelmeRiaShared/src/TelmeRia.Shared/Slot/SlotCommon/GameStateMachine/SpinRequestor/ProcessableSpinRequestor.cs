using System.Threading;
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
    /// The spin of a slot whose server response is processed before the game reads it: like <see cref="SpinRequestor"/>,
    /// but the server's response is handed to the slot's <see cref="IResponseProcessor"/> before it is converted.
    /// </summary>
    public class ProcessableSpinRequestor : SpinRequestor
    {
        private readonly IResponseProcessor _responseProcessor;

        public ProcessableSpinRequestor(ISpinFacadeProvider spinFacadeProvider, IBetManagerProvider betManagerProvider,
            ICurrentSlotIdStorage machineIdProvider, IRequestGuidManager requestGuidManager, IStageHolder stageHolder,
            IResponseProcessor responseProcessor)
            : base(spinFacadeProvider, betManagerProvider, machineIdProvider, requestGuidManager, stageHolder)
        {
            _responseProcessor = responseProcessor;
        }

        protected override Task<SpinResponse> SpinAsync(string requestGuid, CancellationToken cancellationToken) =>
            _spinFacadeProvider.SpinFacade.SpinAsync(_betManagerProvider.BetManager, _machineIdProvider.CurrentSlotId, requestGuid, null, null,
                cancellationToken, _responseProcessor.ProcessResponse);
    }
}
