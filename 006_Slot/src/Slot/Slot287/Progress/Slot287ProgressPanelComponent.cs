/*
 * Connects game state machine transitions to the progress panel controller. On game init and on
 * every spin stop it shows the floored average total bet from the current spin response. Progress
 * is set on init, and on stop only when the response has no free spins and no respins. Leaving the
 * scatter state or entering free spin recovery switches the panel to free spins mode, and entering
 * the end of free spins returns it to base game mode.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot287.Config;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot287.Progress
{
    internal class Slot287ProgressPanelComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly Slot287ProgressPanelController _controller;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot287CommonConfig _config;

        private int CurrentProgress => _response.Current.GetProgressValue(_config.GlobalProgressId);
        /// <summary>
        /// Average bet per line times line count, floored; for example, 1.37 across 25 lines gives
        /// 34.25, which is shown as 34.
        /// </summary>
        private double AverageTotalBet => Math.Floor(_response.Current.GetAverageBet() * _response.Current.LinesCount);

        public Slot287ProgressPanelComponent(Slot287ProgressPanelController controller,
                                             IGameStateMachine<SpinResponse> stm,
                                             IResponseProvider<SpinResponse> response,
                                             Slot287CommonConfig config)
        {
            _stm = stm;
            _controller = controller;
            _response = response;
            _config = config;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.GetInitGame().Entering += OnInitGame;
            // Scatter exit and free spin recovery both lead to OnFreeSpinsStart, so resumed free
            // spins get the same panel mode as freshly triggered ones.
            _stm.GetScatter().Exited += OnFreeSpinsStart;
            _stm.GetFreeSpinRecovery().Entering += OnFreeSpinsStart;
            _stm.GetEndOfFreeSpins().Entering += OnFreeSpinsEnd;
            _stm.GetStop().Entered += OnStop;
        }

        public override void Unsubscribe()
        {
            // Handlers are removed in the reverse order of Subscribe, and the null check skips
            // removal when no state machine was supplied.
            if (_stm != null)
            {
                _stm.GetStop().Entered -= OnStop;
                _stm.GetEndOfFreeSpins().Entering -= OnFreeSpinsEnd;
                _stm.GetFreeSpinRecovery().Entering -= OnFreeSpinsStart;
                _stm.GetScatter().Exited -= OnFreeSpinsStart;
                _stm.GetInitGame().Entering -= OnInitGame;
            }

            base.Unsubscribe();
        }

        private void OnInitGame()
        {
            _controller.SetAverageBet(Math.Floor(AverageTotalBet));
            _controller.SetProgress(CurrentProgress);
        }

        private void OnFreeSpinsStart()
        {
            _controller.SetFreeSpinsMode();
        }

        private void OnFreeSpinsEnd()
        {
            _controller.SetBaseGameMode();
        }

        private void OnStop()
        {
            _controller.SetAverageBet(Math.Floor(AverageTotalBet));
            // Progress stays frozen during free spins and respins and is refreshed only on stops
            // where both counters are zero, while the bet text updates on every stop.
            if (_response.Current.TotalFreeSpins == 0 && _response.Current.ReSpinCount == 0)
            {
                _controller.SetProgress(CurrentProgress);
            }
        }
    }
}
