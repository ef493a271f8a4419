/*
 * Changes the footer win display and the top coin balance based on the current spin response. Set
 * operations go to the win amount controller, which replaces the shown value. Add operations go to
 * the win amount calculator controller, which adds to the shown value. SyncBalance first updates
 * the top balance and then sets the footer to the response's win amount. That way both readings
 * come from the same response. Every balance method reads _responseProvider.Current, so a response
 * must already be there.
 */
namespace TelmeRia.Slot.Slot.Slot340.Footer
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Coins;
    using TelmeRia.Shared.Slot.Footer.WinAmount;

    public class Slot340FooterBalanceController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotCoinsController _slotCoinsController;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;

        public Slot340FooterBalanceController(
            IResponseProvider<SpinResponse> responseProvider,
            ISlotCoinsController slotCoinsController,
            IFooterWinAmountController footerWinAmountController,
            IFooterWinAmountCalculatorController footerWinAmountCalculatorController)
        {
            _responseProvider = responseProvider;
            _slotCoinsController = slotCoinsController;
            _footerWinAmountController = footerWinAmountController;
            _footerWinAmountCalculatorController = footerWinAmountCalculatorController;
        }

        /// <summary>
        /// Sets the footer win display back to zero.
        /// </summary>
        public void Reset()
        {
            _footerWinAmountController.SetAmount(0);
        }

        public void SetAmount(long winAmount)
        {
            _footerWinAmountController.SetAmount(winAmount);
        }

        public Task SetAmountAsync(long winAmount, int animDuration, CancellationToken token)
        {
            return _footerWinAmountController.SetAmountAsync(winAmount, animDuration, token);
        }

        /// <summary>
        /// Sends the amount to the calculator controller instead of the win amount controller, so
        /// the amount is added rather than set.
        /// </summary>
        public Task AddAmountAsync(long winAmount, int animDuration, CancellationToken token)
        {
            return _footerWinAmountCalculatorController.AddAmountAsync(winAmount, animDuration, token);
        }

        public void AddAmount(long winAmount)
        {
            _footerWinAmountCalculatorController.AddAmount(winAmount);
        }

        public void SyncBalance()
        {
            UpdateTopBalance();
            _footerWinAmountController.SetAmount(_responseProvider.Current.WinAmount);
        }

        /// <summary>
        /// Uses the free spins amount when it is above zero, and the win amount otherwise. The cast
        /// to long cuts off any fraction. For example, a FreeSpinsAmount of 320.7 gives 320. When
        /// FreeSpinsAmount is 0, a WinAmount of 150.0 gives 150.
        /// </summary>
        public void UpdateTopBalance()
        {
            var balance = (long)(_responseProvider.Current.FreeSpinsAmount > 0d
                ? _responseProvider.Current.FreeSpinsAmount
                : _responseProvider.Current.WinAmount);

            _slotCoinsController.UpdateBalance(balance);
        }
    }
}
