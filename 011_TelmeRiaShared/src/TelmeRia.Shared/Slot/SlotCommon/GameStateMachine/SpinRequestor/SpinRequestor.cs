using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// The spin of a slot on the machine service (not Maas): the spin request at the bet manager's bet, for the slot
    /// being played, with the request GUID of the spin (the same while it is repeated); the response is the reels'.
    /// </summary>
    public class SpinRequestor : ISpinRequestor<SpinResponse>
    {
        private const string SpinRoute = "spin";

        protected readonly ISpinFacadeProvider _spinFacadeProvider;
        protected readonly IBetManagerProvider _betManagerProvider;
        protected readonly ICurrentSlotIdStorage _machineIdProvider;
        private readonly IRequestGuidManager _requestGuidManager;
        private readonly IStageHolder _stageHolder;

        public SpinRequestor(ISpinFacadeProvider spinFacadeProvider, IBetManagerProvider betManagerProvider,
            ICurrentSlotIdStorage machineIdProvider, IRequestGuidManager requestGuidManager, IStageHolder stageHolder)
        {
            _spinFacadeProvider = spinFacadeProvider;
            _betManagerProvider = betManagerProvider;
            _machineIdProvider = machineIdProvider;
            _requestGuidManager = requestGuidManager;
            _stageHolder = stageHolder;
        }

        public async Task<SpinResponse> DoRequest()
        {
            var response = await SpinAsync(_requestGuidManager.GetOrCreate(SpinRoute).ToString(), _stageHolder.CurrentStage.StageCancellationToken);
            _requestGuidManager.Clear(SpinRoute);

            return response;
        }

        protected virtual Task<SpinResponse> SpinAsync(string requestGuid, CancellationToken cancellationToken) =>
            _spinFacadeProvider.SpinFacade.SpinAsync(_betManagerProvider.BetManager, _machineIdProvider.CurrentSlotId, requestGuid, null, cancellationToken);
    }
}
