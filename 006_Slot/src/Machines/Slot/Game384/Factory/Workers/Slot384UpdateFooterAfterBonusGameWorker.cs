/*
 * After a bonus game, pushes the current spin's win amount to the footer twice: as an update event
 * and directly through the footer win controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot384.Workers
{
    public class Slot384UpdateFooterAfterBonusGameWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFooterWinAmountController _footerWinAmountController;

        public Slot384UpdateFooterAfterBonusGameWorker(
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            IFooterWinAmountController footerWinAmountController
        )
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _footerWinAmountController = footerWinAmountController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The returned task is not awaited, so SetAmount runs without waiting for event
            // handlers, and the method then returns an already completed task.
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(_responseProvider.Current.WinAmount));
            _footerWinAmountController.SetAmount(_responseProvider.Current.WinAmount);

            return Task.CompletedTask;
        }
    }
}
