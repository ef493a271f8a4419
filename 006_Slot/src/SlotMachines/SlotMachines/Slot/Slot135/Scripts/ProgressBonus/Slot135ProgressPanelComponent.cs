/*
 * Drives the progress panel for this machine using the two progressive states in each spin result.
 * The shown progress is the first state with its progress taken from the second state's progress
 * modulo 100. The panel is locked when a free-spin round with free spins starts and unlocked when
 * free spins end. When a spin reaches the bonus, the bonus is run and awaited before the panel is
 * told it has finished.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Slot.Slot129.ProgressPanel;
using Slots.Common.API.Model.Machine;
using Task = System.Threading.Tasks.Task;

namespace TelmeRia.Slot.Slot.Slot135.ProgressBonus
{
    internal class Slot135ProgressPanelComponent : ProgressPanelComponent<Slot129ProgressPanel>
    {
        private const int SecondProgressSize = 100;

        /// <summary>
        /// Requires at least two entries in progressiveStates. Example: a second-state progress of
        /// 237 gives 237 % 100 = 37 on the returned first state.
        /// </summary>
        protected override ProgressiveState ProgressiveState
        {
            get
            {
                _progressiveState = SpinResult.progressiveStates.First();
                _progressiveState.currentProgress = SpinResult.progressiveStates[1].currentProgress % SecondProgressSize;
                return _progressiveState;
            }
        }

        private ProgressiveState _progressiveState = new ProgressiveState();

        public Slot135ProgressPanelComponent(Slot129ProgressPanel progressPanel, ISlotBonus progressBonus) : base(progressPanel, progressBonus)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.FreeSpin.ParamedEntered += PanelLock;
            GameStateMachine.EndOfFreeSpins.ParamedEntered += UnlockPanel;
        }

        public override void Unsubscribe()
        {
            // GameStateMachine may already be null at teardown, so the handlers are detached only
            // when it exists.
            if (GameStateMachine != null)
            {
                GameStateMachine.FreeSpin.ParamedEntered -= PanelLock;
                GameStateMachine.EndOfFreeSpins.ParamedEntered -= UnlockPanel;
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// Resumes the state machine only on scatter spins and does nothing otherwise.
        /// </summary>
        protected override void SlotStarted()
        {
            if (SpinResult.scatter)
            {
                GameStateMachine.Resume();
            }
        }

        protected override async Task ProgressBonus(ProgressResult progressResult, ProgressiveState progressiveDto)
        {
            if (progressResult.IsBonus)
            {
                ProcessBonusResult(await _progressBonus.Run(SpinResult));

                // A progress that has reached its size is reset to 0, so the panel finishes the
                // bonus with an empty bar and not a full one.
                if (progressiveDto.currentProgress == progressiveDto.progressiveSize)
                {
                    progressiveDto.currentProgress = 0;
                }

                _progressPanel.BonusFinished(SpinResult, progressiveDto);
            }
        }

        private void UnlockPanel(SpinResponse current, SpinResponse previous)
        {
            _progressPanel.SetLock(false);
        }

        private void PanelLock(SpinResponse current, SpinResponse previous)
        {
            // Locks only when the response carries at least one free spin; a null or empty list
            // leaves the lock unchanged.
            if (current.FreeSpins != null && current.FreeSpins.Count != 0)
            {
                _progressPanel.SetLock(true);
            }
        }

        /// <summary>
        /// Left empty, so this component sends no win message of its own.
        /// </summary>
        protected override void SendWinMessage()
        {
        }
    }
}
