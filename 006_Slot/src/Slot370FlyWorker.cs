/*
 * Starts the flying-peppers animation when the current spin shows a scatter icon. It scans every
 * view-reel cell for the configured scatter id and builds wheel progress data from the spin,
 * start-game and slot-state providers. It then passes that data and the wheel-game condition to
 * the fly controller. The flight runs on the current stage's cancellation token, so it stops with
 * the stage.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Configs;
using TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Controller;
using TelmeRia.Slot.Slot.Slot370.Features.FlyingPeppers.Data;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370FlyWorker: IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot370WheelProgressDataProvider _dataProvider;
        private readonly IStageHolder _stageHolder;
        private readonly ICondition _wheelCondition;
        private readonly Slot370MainConfig _config;
        private readonly Slot370FlyController _flyController;

        public Slot370FlyWorker(Slot370FlyController flyController, IResponseProvider<SpinResponse> responseProvider, 
            IResponseProvider<Slot370MaasSpinModel> slotResponseProvider, IStageHolder stageHolder, ISlotStateProvider slotStateProvider,
            IResponseProvider<Slot370MaasStartGameModel> startGameResponseProvider, IConditionProvider conditionProvider, Slot370MainConfig config)
        {
            _flyController = flyController;
            _responseProvider = responseProvider;
            // Built here rather than injected, from the same three sources the init worker uses.
            _dataProvider = new Slot370WheelProgressDataProvider(slotResponseProvider, startGameResponseProvider, slotStateProvider);
            _stageHolder = stageHolder;
            _config = config;
            // The condition is fetched by name once and evaluated on each run.
            _wheelCondition = conditionProvider.GetCondition<ICondition>("IS_WHEEL_GAME");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Flattens the reel columns and compares every cell with ScatterIcons[0] only. For
            // example, view reels [[3,7],[9,1]] with ScatterIcons[0] = 9 give true.
            var haveScatter = _responseProvider.Current.ViewReels.SelectMany(i => i).Any(i1 => _config.Icons.ScatterIcons[0] == i1);
            // GetData(false) runs on every call, with or without a scatter; the init worker passes
            // true instead.
            var data = _dataProvider.GetData(false);
            if (haveScatter)
            {
                var isWheelCondition = _wheelCondition.IsSatisfied();
                // The condition is read just before the flight, so the controller receives the
                // wheel-game state at that moment.
                await _flyController.FlyIconsAsync(data, isWheelCondition, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
