/*
 * Plays the closing sequence of a re-spins round. It first sets the total-win display to the
 * previous response's collapsing win plus the ready-jackpot sum. It then plays a win animation on
 * each position holding icon 17, adding the current free-spin icon value to the display for each
 * coin. The footer stays in skip mode throughout; pressing skip cancels the remaining coin
 * animations and jumps the display to the current response's collapsing win. Each call makes a new
 * skip source and links it with the slot token, so either one can stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293ReSpinsWinAnimator
    {
        private const int JackpotIconId = 17;
        /// <summary>
        /// Number of grid positions GetStickyIcons scans, positions 0 through 14.
        /// </summary>
        private const int PositionCount = 15;
        
        private readonly ISpinStopFooter _footer;
        private readonly ITotalWinController _totalWin;
        private readonly Slot293TotalWinCalculator _calculator;
        private readonly Slot293StickyIconsController _controller;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly ISlot275FreeSpinsPanelDataProvider _dataProvider;
        private System.Threading.CancellationTokenSource _skipToken;

        public Slot293ReSpinsWinAnimator(
            Slot293StickyIconsController controller,
            IResponseProvider<SpinResponse> response,
            ITotalWinController totalWin,
            ISpinStopFooter footer, 
            ISlot275FreeSpinsPanelDataProvider dataProvider,
            Slot293TotalWinCalculator calculator)
        {
            _footer = footer;
            _totalWin = totalWin;
            _response = response;
            _controller = controller;
            _calculator = calculator;
            _dataProvider = dataProvider;
        }
        
        public async Task ShowFinalAnimationsAsync(System.Threading.CancellationToken slotToken)
        {
            // Disposes the previous call's skip source before replacing it, so OnSkip always
            // cancels the newest source.
            _skipToken?.Dispose();
            _skipToken = new System.Threading.CancellationTokenSource();
            var linkedSource = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(slotToken, _skipToken.Token);
            var token = linkedSource.Token;
            
            // Skip is armed before the loop, so the player can stop the animations from the first
            // coin.
            ToSkip();
            var stickyIcons = GetStickyIcons();
            // The cast to long drops any fraction; for example, 2.9 becomes 2 per coin.
            var value = (long)_dataProvider.GetCurrentFreeSpinIconValue();
            
            // Example: a previous collapsing win of 500 and a jackpot sum of 1000 start the
            // display at 1500; two sticky coins worth 200 then move it to 1700 and then 1900.
            var totalWin = _calculator.GetWinAmountOnSpinStart() + _calculator.GetJackpotWinAmount();
            _totalWin.SetTotalWin(totalWin);
            
            try
            {
                foreach (var stickyIcon in stickyIcons)
                {
                    await _controller.ShowCoinWinAsync(stickyIcon, value, token);
                    
                    totalWin += value;
                    _totalWin.SetTotalWin(totalWin);
                }
            }
            catch (OperationCanceledException) 
            {
                _footer.OnSkipPressed -= OnSkip;
                // A skip-only cancellation falls through to ToDisableSkip; a slot cancellation is
                // rethrown here and bypasses it.
                slotToken.ThrowIfCancellationRequested();
            }
            finally
            {
                linkedSource.Dispose();
            }
            
            ToDisableSkip();
        }
        
        private IList<int> GetStickyIcons()
        {
            var stickyIcons = new List<int>();
            
            for (var i = 0; i < PositionCount; ++i)
                if (_response.Current.GetIconByPosition(i) == JackpotIconId)
                    stickyIcons.Add(i);

            return stickyIcons;
        }
        
        private void ToSkip()
        {
            _footer.OnSkipPressed += OnSkip;
            _footer.ToSkip();
        }

        private void ToDisableSkip()
        {
            _footer.DisableSkip();
            _footer.ToBusyStop();
            _footer.OnSkipPressed -= OnSkip;
        }
        
        private void OnSkip()
        {
            _skipToken.Cancel();
            _footer.OnSkipPressed -= OnSkip;
            // Shows the final collapsing win at once, replacing the running sum the loop was
            // building.
            _totalWin.SetTotalWin(_response.Current.CollapsingWinAmount);
        }
    }
}
