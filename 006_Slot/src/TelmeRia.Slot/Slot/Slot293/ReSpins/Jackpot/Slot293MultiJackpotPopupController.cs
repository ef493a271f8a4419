/*
 * Shows one jackpot popup per reached level, from the highest down to level 0, and raises the
 * displayed total win after each. The starting total comes from Slot293TotalWinCalculator. Each
 * level's amount comes from the jackpot data provider. Each level's panel is reset once its popup
 * has closed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot
{
    internal class Slot293MultiJackpotPopupController
    {
        private readonly ISlot275JackpotPopupController _jackpotPopup;
        private readonly Slot293ReadyJackpotProvider _readyJackpot;
        private readonly ISlot275JackpotDataProvider _dataProvider;
        private readonly Slot293TotalWinCalculator _calculator;
        private readonly ISlot275JackpotPanelController _panel;
        private readonly ITotalWinController _totalWin;

        public Slot293MultiJackpotPopupController(ISlot275JackpotPopupController jackpotPopup, Slot293ReadyJackpotProvider readyJackpot, 
            ITotalWinController totalWin, ISlot275JackpotDataProvider dataProvider, 
            ISlot275JackpotPanelController panel, Slot293TotalWinCalculator calculator)
        {
            _jackpotPopup = jackpotPopup;
            _readyJackpot = readyJackpot;
            _dataProvider = dataProvider;
            _calculator = calculator;
            _totalWin = totalWin;
            _panel = panel;
        }

        public async Task ShowMultiJackpotPopupsAsync(CancellationToken token)
        {
            var info = _readyJackpot.GetReadyJackpots();
            if (info.JackpotId < 0) return;

            var totalWin = _calculator.GetWinAmountOnSpinStart();
            // Sets the spin-start amount before the first popup appears.
            _totalWin.SetTotalWin(totalWin);

            var id = info.JackpotId;
            // Levels are cumulative. Level 2 shows popups for 2, 1 and 0. With a start total of
            // 100 and WinAmounts of 50, 20 and 10, the totals shown are 150, 170 and 180.
            while (id >= 0)
            {
                var data = new Slot275JackpotData(id, _dataProvider.GetJackpotAmountById(id, false));
                await _jackpotPopup.ShowJackpotPopupAsync(data, token);
                await _jackpotPopup.HideJackpotPopupAsync(token);
                    
                totalWin += data.WinAmount;
                _totalWin.SetTotalWin(totalWin);

                _panel.Reset(data.JackpotId);
                id--;
            }
        }
    }
}
