/*
 * Runs the wheel-bonus prize step. It first sets the coins controller's total win from the current
 * spin response, then starts the shared bonus-trigger sequence with the wheel prize control as the
 * lookup type. The caller awaits the returned task, which covers the full trigger animation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Bonus.Wheel
{
    public class Slot310WheelWorker : IWorker
    {
        private readonly Slot310TriggerBonusController _triggerBonusController;
        private readonly ISlotCoinsController _coinsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot310WheelWorker(Slot310TriggerBonusController triggerBonusController,
            ISlotCoinsController coinsController,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _triggerBonusController = triggerBonusController;
            _coinsController = coinsController;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The win is applied before the trigger sequence begins, in the same order as the
            // pick-bonus worker.
            _coinsController.UpdateTotalWin(_responseProvider.Current.WinAmount);
            return _triggerBonusController.TriggerProcessAsync<Slot310WheelUiControl>(token);
        }
    }
}
