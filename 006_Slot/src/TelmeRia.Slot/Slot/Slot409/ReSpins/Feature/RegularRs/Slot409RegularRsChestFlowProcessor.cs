/*
 * Plays the chest step of a regular re-spin: newly collected brown and black chests add up coin
 * values from other sticky icons, and each total goes to the footer win amount and a re-spins
 * panel. ProcessAsync handles brown chests before black ones, so a black chest can take in a brown
 * chest's freshly raised value. BeginRsProcessAsync is a separate opening step that plays the
 * scatter wins and feeds their values into the footer and both panels.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.RegularRs
{
    public class Slot409RegularRsChestFlowProcessor
    {
        private readonly FooterWinAmountController _winAmountController;
        private readonly Slot409ReSpinsPanelController _reSpinsPanelController;
        private readonly Slot409StickyIconsProvider _stickyIconsProvider;

        public Slot409RegularRsChestFlowProcessor(
            FooterWinAmountController winAmountController,
            Slot409ReSpinsPanelController reSpinsPanelController,
            Slot409StickyIconsProvider stickyIconsProvider)
        {
            _winAmountController = winAmountController;
            _reSpinsPanelController = reSpinsPanelController;
            _stickyIconsProvider = stickyIconsProvider;
        }

        /// <summary>
        /// Returns at once when the current spin collected no brown or black chest; otherwise all
        /// their win animations run together before any value moves.
        /// </summary>
        public async Task ProcessAsync(CancellationToken token)
        {
            var newBrownAndBlackChests = _stickyIconsProvider.GetNewBrownAndBlackChests();
            if (newBrownAndBlackChests.IsNullOrEmpty()) return;

            await Task.WhenAll(newBrownAndBlackChests.Select(c => c.WinAsync(token))).WithCancellation(token);

            foreach (var brownChest in _stickyIconsProvider.GetNewBrownChests())
            {
                foreach (var scatter in _stickyIconsProvider.GetScatters())
                {
                    // The animation starts before the value is set and is awaited after, so the
                    // value changes while the scatter plays and scatters are handled one at a
                    // time. With a brown chest at 0 and scatters worth 5 and 10, the chest goes to
                    // 5, then 15, and 15 goes to the win amount.
                    var task = scatter.AnimAsync(token);
                    brownChest.SetValue(brownChest.CoinsValue + scatter.CoinsValue);
                    await task;
                }

                await UpdatePanelsAsync(brownChest.CoinsValue, Slot409ChestType.Black, token);
            }

            foreach (var blackChest in _stickyIconsProvider.GetNewBlackChests())
            {
                foreach (var otherIcon in _stickyIconsProvider.GetBrownBlackChestsAndScatters())
                {
                    // A black chest never adds itself, and icons worth 0 are skipped without an
                    // animation; other black chests count too, so an earlier black chest's raised
                    // value flows into later ones.
                    if (otherIcon.IconIndex.Equals(blackChest.IconIndex)) continue;
                    if (otherIcon.CoinsValue == 0) continue;

                    var task = otherIcon.AnimAsync(token);
                    blackChest.SetValue(blackChest.CoinsValue + otherIcon.CoinsValue);
                    await task;
                }

                await UpdatePanelsAsync(blackChest.CoinsValue, Slot409ChestType.Black, token);
            }
        }

        /// <summary>
        /// All scatter win animations finish before both panels are highlighted; then each scatter
        /// in turn updates the footer, and both panels show the footer's CurrentWinAmount.
        /// </summary>
        public async Task BeginRsProcessAsync(CancellationToken token)
        {
            var scatters = _stickyIconsProvider.GetScatters();
            await Task.WhenAll(scatters.Select(c => c.WinAsync(token))).WithCancellation(token);

            _reSpinsPanelController.Highlight(Slot409ChestType.Black);
            _reSpinsPanelController.Highlight(Slot409ChestType.Brown);

            foreach (var scatter in scatters)
            {
                _winAmountController.UpdateAmount((long) scatter.CoinsValue);
                _reSpinsPanelController.SetValue(Slot409ChestType.Black, _winAmountController.CurrentWinAmount);
                _reSpinsPanelController.SetValue(Slot409ChestType.Brown, _winAmountController.CurrentWinAmount);
                await scatter.AnimAsync(token);
            }
        }

        /// <summary>
        /// The cast to long drops any fraction, so 12.7 coins reach the footer as 12; the panel
        /// then shows the footer's CurrentWinAmount rather than the chest value.
        /// </summary>
        private Task UpdatePanelsAsync(double coinsValue, Slot409ChestType chestType, CancellationToken token)
        {
            _winAmountController.UpdateAmount((long) coinsValue);
            return UpdatePanelAsync(chestType, token);
        }

        private Task UpdatePanelAsync(Slot409ChestType chestType, CancellationToken token)
        {
            _reSpinsPanelController.SetValue(chestType, _winAmountController.CurrentWinAmount);
            return _reSpinsPanelController.AnimAsync(chestType, token);
        }
    }
}
