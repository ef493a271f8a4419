/*
 * Shows the mini-game popup only when the mini-game condition is met; otherwise the worker
 * completes at once.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.MiniGame;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390MiniGameWorker : IWorker
    {
        private readonly Slot390StartMiniGameController _miniGameController;
        private readonly ICondition _miniGameCondition;

        public Slot390MiniGameWorker(Slot390StartMiniGameController miniGameController, IConditionProvider conditionProvider)
        {
            _miniGameController = miniGameController;
            // The condition is looked up once, at construction, and reused for every run.
            _miniGameCondition = conditionProvider.GetCondition<ICondition>(Slot390Constants.IsMiniGame);
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Checked on every run, so the result reflects the state when the worker starts.
            if (!_miniGameCondition.IsSatisfied())
            {
                return Task.CompletedTask;
            }

            return _miniGameController.ShowPopupAsync(token);
        }
    }
}
