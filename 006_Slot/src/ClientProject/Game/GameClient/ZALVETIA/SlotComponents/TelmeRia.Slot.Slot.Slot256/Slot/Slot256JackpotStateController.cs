/*
 * Runs the "Jackpot" state of the game state machine. When the enter action is built, it finds the
 * jackpot id from the first filled progressive state in the current spin response, looks up that
 * jackpot's item, and reads a win multiplier that defaults to 1. It then wraps the popup call in a
 * lambda and hands it to a LazyTaskAction together with the current stage's cancellation token.
 * The popup opens through the machine popup manager as a blocking jackpot popup that carries the
 * item's win amount, its id and the multiplier.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot256.Jackpot;
using Monosyne;
using Monosyne.Actions.Interval;
using Slots.Common.API.Model.Machine;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256JackpotStateController : StateMachineStateControllerBase
    {
        private readonly IJackpotDataProvider                           _dataProvider;
        private readonly IResponseProvider<SpinResponse>                _responseProvider;
        private readonly IGameStateMachine<SpinResponse>                _stm;
        private readonly IMachineOpenPopupManager                       _machineOpenPopupManager;
        private readonly IStageHolder                                   _stageHolder;

        protected override string StateName => "Jackpot";

        public Slot256JackpotStateController(IJackpotDataProvider dataProvider, IResponseProvider<SpinResponse> responseProvider, IGameStateMachine<SpinResponse> stm, IStageHolder stageHolder, IMachineOpenPopupManager machineOpenPopupManager)
        {
            _dataProvider            = dataProvider;
            _responseProvider        = responseProvider;
            _stm                     = stm;
            _stageHolder             = stageHolder;
            _machineOpenPopupManager = machineOpenPopupManager;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // The item and multiplier are resolved here, when the action is built, from the
            // response current at that moment; the popup lambda only captures them.
            IJackpotItem item                  = _dataProvider.GetJackpotItemById(GetJackpotId());
            int          multiplier            = GetJackpotMultiplier();
            LazyTaskAction showPopupTaskAction = new LazyTaskAction(token => ShowPopupAsync(item, multiplier, token), _stageHolder.CurrentStage.StageCancellationToken);

            return showPopupTaskAction;
        }

        private Task ShowPopupAsync(IJackpotItem item, int multiplier, CancellationToken token)
        {
            Slot256JackpotPopupParameters parameters = new Slot256JackpotPopupParameters(item.WinAmount, item.Id, multiplier);

            return _machineOpenPopupManager.OpenPopupAsync<Slot256JackpotPopupController, Slot256JackpotPopupParameters, Unit>(parameters, token, BlockingActionCommandType.JackpotPopup, true, BlockingActionSource.Machine);
        }

        private int GetJackpotId()
        {
            // LINQ First throws InvalidOperationException when no progressive state is filled, so
            // this state needs at least one filled progressive. If several are filled, the
            // earliest in the list wins.
            ProgressiveState progressiveState = _responseProvider.Current.GetProgressiveStates().First(i => i.IsFilled());
            return progressiveState.id;
        }

        private int GetJackpotMultiplier()
        {
            // Without a "WIN_MULTIPLIER" feature the multiplier feature is never read and the
            // popup gets 1.
            if (_responseProvider.Current.IsFeatureExists("WIN_MULTIPLIER"))
            {
                return _responseProvider.Current.GetWonMultiplierFeature().MultiplierValue;
            }

            return 1;
        }
    }
}
