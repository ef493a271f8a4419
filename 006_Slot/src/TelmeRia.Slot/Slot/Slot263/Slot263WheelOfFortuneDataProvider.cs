/*
 * Requests the scatter mini-game result from the machine service. Each request is built from the
 * current bet manager values at call time and sent with the current stage's cancellation token.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.ServiceFacade;
using Slots.Common.API.Model.Machine;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    internal class Slot263WheelOfFortuneDataProvider: IWheelOfFortuneDataProvider
    {
        private readonly int _machineId;
        private readonly IStageHolder _stage;
        private readonly IMachineServiceFacade _serviceFacade;
        private readonly IBetManagerProvider _betManagerProvider;

        public Slot263WheelOfFortuneDataProvider(IMachineServiceFacade serviceFacade, IBetManagerProvider betManagerProvider, IStageHolder stage, int machineId)
        {
            _stage = stage;
            _machineId = machineId;
            _serviceFacade = serviceFacade;
            _betManagerProvider = betManagerProvider;
        }
        
        public System.Threading.Tasks.Task<ScatterResponse> GetResponseAsync()
        {
            // The cancellation token belongs to whichever stage is current at the time of the
            // call.
            return _serviceFacade.GetScatterAsync<ScatterMiniGameMessage, ScatterResponse>(GetParams(), _stage.CurrentStage.StageCancellationToken);
        }

        private ScatterRequestParams GetParams()
        {
            var betId = _betManagerProvider.BetManager.BetId;
            var linesCount = _betManagerProvider.BetManager.LinesCount;
            var totalFeatureValue = _betManagerProvider.BetManager.TotalFeatureValue;
            // Scatter type is always 0 for these requests; the machine id is fixed at
            // construction.
            var scatterType = 0;
            
            return new ScatterRequestParams(scatterType, linesCount, betId, totalFeatureValue, _machineId);
        }
    }
}
