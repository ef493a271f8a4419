/*
 * Shows a jackpot popup for a minigame response: it queues the popup data, then asks the popup
 * controller to show it and returns that show task.
 */
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot370.Jackpots
{
    public class Slot370JackpotPopupController
    {
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        /// <summary>
        /// Never changed, so every queued popup carries a multiplier of 1.
        /// </summary>
        private readonly int _jackpotMultiplier = 1;

        public Slot370JackpotPopupController(
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue)
        {
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
        }

        public Task ShowJackpotAsync(Slot370MaasMinigameResponse dto, CancellationToken token)
        {
            // The prize value is cast to int, and the amount comes from the first reward entry
            // only, so RewardData must hold at least one element; the data is queued first so the
            // queue already holds it when ShowPopupAsync runs.
            _jackpotPopupDataQueue.Put(
                new JackpotPopupDto((int)dto.WheelPrize.PrizeValue, _jackpotMultiplier, dto.Jackpots.RewardData[0].Amount));

            return _jackpotPopupController.ShowPopupAsync(token);
        }
    }
}
