/*
 * Applies a mega jackpot win to the shared double re-spins total. It passes the given win amount
 * to the jackpot handler, then moves the total controller to the handler's result. It uses Update,
 * which also refreshes the total win animator.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins
{
    internal class Slot356MegaJackpotController
    {
        private readonly Slot305JackpotHandlerController _jackpotHandlerController;
        private readonly Slot356DoubleRsWinAmountController _winAmountController;

        public Slot356MegaJackpotController(Slot305JackpotHandlerController jackpotHandlerController,
            ISlot356DoubleRsWinDataProvider winDataProvider,
            Slot356DoubleRsWinAmountController winAmountController)
        {
            _jackpotHandlerController = jackpotHandlerController;
            _winAmountController = winAmountController;
        }

        public async Task ProcessMegaJackpotWinAsync(double winAmount, string tag, CancellationToken token)
        {
            var updatedWinAmount = await _jackpotHandlerController.ProcessMegaJackpotWinAsync(winAmount, token);
            // The handler returns an absolute amount, but Update adds a delta, so the current
            // total is subtracted first. For example, with TotalAmount 100 and a handler result of
            // 500, Update(400) leaves TotalAmount at 500.
            _winAmountController.Update(updatedWinAmount - _winAmountController.TotalAmount);
        }
    }
}
