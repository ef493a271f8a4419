/*
 * Wraps footer and balance operations for the slot. Spin enabling and disabling go out as
 * published messages that the portrait footer handles. Win amounts go to the footer win
 * controllers, and balance goes to the coins controller, both using the win from the current spin
 * response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot321.Footer.Events;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot321.Footer
{
    public class Slot321FooterController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotCoinsController _slotCoinsController;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;
        private readonly IEventPublisher _publisher;
        public Slot321FooterController(IResponseProvider<SpinResponse> responseProvider, IEventPublisher publisher, ISlotCoinsController slotCoinsController,
            IFooterWinAmountController footerWinAmountController, IFooterWinAmountCalculatorController footerWinAmountCalculatorController)
        {
            _responseProvider = responseProvider;
            _publisher = publisher;
            _slotCoinsController = slotCoinsController;
            _footerWinAmountController = footerWinAmountController;
            _footerWinAmountCalculatorController = footerWinAmountCalculatorController;
        }

        public void EnableSpin()
        {
            // The task from SendMessageAsync is not awaited, so this returns before the footer has
            // handled the message.
            _publisher.SendMessageAsync<EnableFooterEvent>();
        }

        public void DisableSpin()
        {
            _publisher.SendMessageAsync<DisableFooterEvent>();
        }

        public void Reset()
        {
            // Sets the footer win amount to zero.
            _footerWinAmountController.SetAmount(0);
        }

        public Task AddAmountAsync(long winAmount, int animDuration, CancellationToken token)
        {
            return _footerWinAmountCalculatorController.AddAmountAsync(winAmount, animDuration, token);
        }

        public void AddAmount(long winAmount)
        {
            _footerWinAmountCalculatorController.AddAmount(winAmount);
        }

        public void UpdateBalance()
        {
            // Updates the balance first, then the footer win, both from the same response value.
            // For example, a 300 win adds 300 to the top balance and adds 300 to the footer
            // amount.
            UpdateTopBalance();
            AddAmount(_responseProvider.Current.WinAmount);
        }

        public void UpdateTopBalance()
        {
            _slotCoinsController.UpdateBalance(_responseProvider.Current.WinAmount);
        }
    }
}
