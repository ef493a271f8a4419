/*
 * Only in regular spin mode, passes the current response's WinAmount first to the total-win update
 * and then to the balance update. In any other mode it touches neither.
 */
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    public class Slot276FreeSpinsStartCoinsUpdatingWorker : IWorker
    {
        private readonly ISlotCoinsController _coinsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isRegularSpinMode;

        public Slot276FreeSpinsStartCoinsUpdatingWorker(ISlotCoinsController coinsController,
            IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _coinsController = coinsController;
            _responseProvider = responseProvider;
            _isRegularSpinMode = conditionProvider.GetCondition<ICondition>("IsRegularSpinMode");
        }
        
        public Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            // Both calls receive the same WinAmount; nothing here scales or splits it.
            if (_isRegularSpinMode.IsSatisfied())
            {
                _coinsController.UpdateTotalWin(_responseProvider.Current.WinAmount);
                _coinsController.UpdateBalance(_responseProvider.Current.WinAmount);
            }

            return Task.CompletedTask;
        }
    }
}
