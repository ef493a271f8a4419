/*
 * Writes the current spin response's win amount to the top panel's total-win field, but only when
 * the IsLastFreeSpinWins condition holds. Otherwise the field keeps its previous text. The work is
 * synchronous.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277UpdateTopPanelAmountWorker : IWorker
    {
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;
        private readonly Slot277FreeSpinsTopPanelDataProvider _dataProvider;
        private readonly ICondition _isLastFreeSpinWins;

        public Slot277UpdateTopPanelAmountWorker(
            Slot277FreeSpinsTopPanelScreen topPanelScreen,
            Slot277FreeSpinsTopPanelDataProvider dataProvider,
            IConditionProvider conditionProvider)
        {
            _topPanelScreen = topPanelScreen;
            _dataProvider = dataProvider;
            // The condition is fetched once at construction and checked again on each run.
            _isLastFreeSpinWins = conditionProvider.GetCondition<ICondition>("IsLastFreeSpinWins");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (_isLastFreeSpinWins.IsSatisfied())
            {
                UpdateTotalWin();
            }

            return Task.CompletedTask;
        }

        private void UpdateTotalWin()
        {
            // A win of 0 or less clears the field rather than showing zero.
            long amount = _dataProvider.GetWinAmount();
            _topPanelScreen.SetFreeSpinPrize(amount);
        }
    }
}
