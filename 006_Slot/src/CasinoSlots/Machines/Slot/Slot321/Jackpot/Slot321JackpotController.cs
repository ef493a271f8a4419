/*
 * Shows a jackpot win popup for a given jackpot and multiplier, then recalculates that jackpot
 * once the popup has finished.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot321.Jackpot.Popups;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot
{
    internal class Slot321JackpotController
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IJackpotDataProvider _jackpotDataProvider;

        public Slot321JackpotController(IMachineOpenPopupManager popupManager, IJackpotDataProvider jackpotDataProvider)
        {
            _popupManager = popupManager;
            _jackpotDataProvider = jackpotDataProvider;
        }

        public async Task ShowJackpotAsync(int jackpotId, int multiplier, CancellationToken token)
        {
            var jackpot = _jackpotDataProvider.GetJackpotItemById(jackpotId);
            // The shown amount is the jackpot's current value times the multiplier; for example,
            // 500 with a multiplier of 3 gives 1500.
            var winAmount = jackpot.WinAmount * multiplier;
            var dto = new Slot321JackpotPopupDto
            {
                JackpotId = jackpot.Id,
                WinAmount = winAmount,
            };

            await _popupManager.OpenPopupAsync<Slot321JackpotPopupController, Slot321JackpotPopupDto, Monosyne.Unit>(dto, token);
            // This runs only after the popup task completes; if the await throws, the jackpot is
            // not recalculated.
            jackpot.Recalculate(jackpot.Multiplier, 0, jackpot.TotalBet);
        }
    }
}
