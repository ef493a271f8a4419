/*
 * Closes a free-spins round. When IsFreeSpinsNow holds, it waits for the end popup to finish and
 * then credits the response's free-spin feature win to the balance; otherwise it does nothing.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    internal class Slot276EndFreeSpinsWorker : IWorker
    {
        private readonly ISlotCoinsController _coinsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFreeSpinEndPopupController _fsController;
        private readonly ICondition _isFreeSpins;

        public Slot276EndFreeSpinsWorker(ISlotCoinsController coinsController,
            IResponseProvider<SpinResponse> responseProvider,
            IFreeSpinEndPopupController fsController,
            IConditionProvider conditionProvider)
        {
            _coinsController = coinsController;
            _responseProvider = responseProvider;
            _fsController = fsController;
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsNow");
        }

        public async Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            // The code inverts the condition and tests it, so it returns early unless
            // IsFreeSpinsNow holds. Outside free spins, neither the popup nor the balance update
            // happens.
            if (_isFreeSpins.GetInverted().IsSatisfied())
            {
                return;
            }
            
            // The balance update waits for this task. If the task ends cancelled or faulted, the
            // await throws and the balance is not updated.
            await _fsController.ShowPopupAsync(token);
            _coinsController.UpdateBalance(_responseProvider.Current.GetFreeSpinFeaturesWin().FeatureWin);
        }
    }
}
