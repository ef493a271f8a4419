/*
 * Hooks the scatter bonus into the game state machine. On entering the scatter state it runs the
 * bonus for registered minigame ids, writes the result into the stop state's response, sends a Win
 * message and resumes the machine.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ScatterGame;
using TelmeRia.Shared;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot112.ScatterPay
{
    internal class Slot112ScatterPayComponent : ScatterBonusComponent
    {
        public Slot112ScatterPayComponent(ISlotBonus scatterBonus) : base(scatterBonus)
        {
        }

        protected override void ProcessResult(ProgressBonusResult result)
        {
            // This copies the proceedEvaluation that the bonus set on SpinResult.
            // CollapsingWinAmount and WinAmount both get the same total.
            GameStateMachine.Stop.CurrentResponse.ProceedEvaluation = SpinResult.proceedEvaluation;
            GameStateMachine.Stop.CurrentResponse.CollapsingWinAmount = result.Win;
            GameStateMachine.Stop.CurrentResponse.WinAmount = result.Win;
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(result.Win));
        }

        protected override async void ScatterOnEntered()
    {
            try
            {
                // For ids not in BonusIds nothing runs here, and Resume is not called.
                if (_scatterBonus.BonusIds.Contains(SpinResult.minigameId))
                {
                    ProcessResult(await _scatterBonus.Run(SpinResult));
                    // Resume follows ProcessResult, so the response is updated before the machine
                    // moves on; a cancellation skips both.
                    GameStateMachine.Resume();
                }
            }
            catch (TaskCanceledException)
            {
            }
            catch (System.OperationCanceledException)
            {
            }
        }
    }
}
