/*
 * Drives the new collection scatter icons during free spins. Each incoming icon plays its reel
 * animation while the controller registered for its Type handles it at the same time. Recovery
 * hands every collected icon to those controllers. Completion settles the footer win, then
 * finishes and resets the Green, Red and Blue controllers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Processor
{
    public class Slot336ScatIconsProcessor : ISlot336ScatIconsProcessor
    {
        private const int WinBoxUpdateAnimationDuration = 200;

        private readonly ISlot336ScatDataProvider _dataProvider;
        private readonly Slot336ScatIconAnimController _iconAnimController;
        private readonly Slot336ScatBlocksPanelHolder _panelHolder;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        private readonly IDictionary<string, ISlot336ScatIconController> _controllers;

        public Slot336ScatIconsProcessor(
            ISlot336ScatDataProvider dataProvider,
            Slot336ScatIconAnimController iconAnimController,
            IEnumerable<ISlot336ScatIconController> controllers,
            Slot336ScatBlocksPanelHolder panelHolder,
            IFooterWinAmountController footerWinAmountController,
            IResponseProvider<Slot336MaasSpinModel> responseProvider)
        {
            _dataProvider = dataProvider;
            _iconAnimController = iconAnimController;
            _panelHolder = panelHolder;
            _footerWinAmountController = footerWinAmountController;
            _responseProvider = responseProvider;
            // Controllers are keyed by Type. ToDictionary throws if two share a Type, and an icon
            // whose Type has no controller throws KeyNotFoundException when it is looked up.
            _controllers = controllers.ToDictionary(c => c.Type, c => c);
        }

        public Task ProcessIconsAsync(CancellationToken token)
        {
            // All new icons run at once; the task ends when the slowest icon finishes, or at once
            // if there are none.
            return Task.WhenAll(_dataProvider.GetNewScatIcons().Select(i => ProcessIconAsync(i, token)));
        }

        private Task ProcessIconAsync(Slot336ScatIconDto icon, CancellationToken token)
        {
            var iconTask = _iconAnimController.ProcessIconAsync(icon, token);
            var controllerTask = _controllers[icon.Type].ProcessIconAsync(icon, token);

            return Task.WhenAll(iconTask, controllerTask);
        }

        /// <summary>
        /// Runs synchronously and hands every collected icon to its controller in blue, green, red
        /// order.
        /// </summary>
        public void RecoverIcons()
        {
            var icons = _dataProvider.GetAllScatIcons();
            foreach (var icon in icons)
            {
                _controllers[icon.Type].RecoverIcon(icon);
            }
        }

        public async Task CompleteIconsAsync(CancellationToken token)
        {
            // The footer is set to the accumulated free-spin win minus the value held in the
            // panel, so 1500 accumulated with 400 in the panel shows 1100.
            var wonAmountInScatIcons = _panelHolder.GetScatTotalValue();
            await _footerWinAmountController.SetAmountAsync(
                _responseProvider.Current.FreeSpinAccumulatedWin - wonAmountInScatIcons,
                WinBoxUpdateAnimationDuration,
                token);

            // The controllers complete one after another in Green, Red, Blue order, and none is
            // reset until all three have completed; a cancellation or failure before then skips
            // the resets.
            await _controllers["Green"].CompleteAllIconsAsync(token);
            await _controllers["Red"].CompleteAllIconsAsync(token);
            await _controllers["Blue"].CompleteAllIconsAsync(token);
            _controllers["Green"].Reset();
            _controllers["Red"].Reset();
            _controllers["Blue"].Reset();
        }
    }
}
