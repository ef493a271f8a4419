using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Shared.Slot.ScatterGame
{
    /// <summary>
    /// A scatter that starts either free spins (the popup event sender shows them) or a minigame of the bonus' ids:
    /// the minigame runs in the scatter state, its result (a free spins mode) is set on the scatter's response, and the
    /// state machine goes on.
    /// </summary>
    internal class FreeSpinsOrMinigameScatterComponent : EnvironmentComponent
    {
        protected readonly ISlotBonus _scatterBonus;

        public FreeSpinsOrMinigameScatterComponent(ISlotBonus scatterBonus)
        {
            _scatterBonus = scatterBonus;
        }

        public override void Initialize()
        {
            base.Initialize();
            _scatterBonus.InitializeData(MachineEnvironment);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Scatter.Entered += ScatterOnEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Scatter.Entered -= ScatterOnEntered;
            }

            base.Unsubscribe();
        }

        public override void Deinitialize()
        {
            _scatterBonus.UnloadBonus();
            base.Deinitialize();
        }

        protected virtual async void ScatterOnEntered()
        {
            if (!_scatterBonus.BonusIds.Contains(SpinResult.minigameId))
            {
                return;
            }

            try
            {
                ProcessResult(await _scatterBonus.Run(SpinResult));
            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>The minigame gave a free spins mode: the scatter's response takes it and the game goes on.</summary>
        protected virtual void ProcessResult(ProgressBonusResult result)
        {
            GameStateMachine.Scatter.CurrentResponse.freeSpinModeId = result.ScatterInfo.Id;
            GameStateMachine.Resume();
        }
    }
}
