/*
 * Refreshes the footer win box each time the free-spin state is entered. The handler is attached
 * in Subscribe and detached in Unsubscribe. It takes the accumulated win from the latest spin
 * response when one exists, or else from the start-game response, then animates the footer amount
 * to that value over AnimationDuration under the current stage's cancellation token.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot336.Features.Footer
{
    public class Slot336FreeSpinWinBoxUpdateComponent : SlotComponent
    {
        /// <summary>
        /// Duration passed to SetAmountAsync for the win box animation.
        /// </summary>
        private const int AnimationDuration = 1000;
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponse;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponse;
        private readonly IFooterWinAmountController _footerWinAmountController;

        public Slot336FreeSpinWinBoxUpdateComponent(IStageHolder stageHolder,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<Slot336MaasStartGameModel> startGameResponse,
            IResponseProvider<Slot336MaasSpinModel> spinResponse,
            IFooterWinAmountController footerWinAmountController)
        {
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _startGameResponse = startGameResponse;
            _spinResponse = spinResponse;
            _footerWinAmountController = footerWinAmountController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetFreeSpin().Entering += OnFreeSpinEntering;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetFreeSpin().Entering -= OnFreeSpinEntering;

            base.Unsubscribe();
        }

        private void OnFreeSpinEntering()
        {
            var accumulatedWin = 0L;
            // With no current spin response, the start-game model's AccumulatedWin is used; once a
            // spin response exists, its FreeSpinAccumulatedWin is used instead, e.g. 500 from the
            // spin even if the start-game model held 300.
            if (_spinResponse.Current == null)
            {
                accumulatedWin = _startGameResponse.Current.AccumulatedWin;
            }
            else
            {
                accumulatedWin = _spinResponse.Current.FreeSpinAccumulatedWin;
            }

            // Read at entry time so the animation is cancelled with the stage that is active when
            // free spins begin.
            var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;

            _footerWinAmountController.SetAmountAsync(accumulatedWin, AnimationDuration, cancellationToken);
        }
    }
}
