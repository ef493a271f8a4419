/*
 * Animates how coin values move between scatters and chests in double re-spins. The two grids are
 * tagged "GRID_0" and "GRID_1", and the "GRID_2" White panel shows a combined total.
 * BeginRsProcessAsync runs at feature start: in each grid the scatters win together, then their
 * coin values are added one by one into the grid's Black and Brown panels and into the footer win.
 * ProcessAsync handles newly landed chests. In each grid, brown chests absorb the scatter values
 * and black chests absorb the other brown, black and scatter values, with both grids running
 * concurrently. New white chests on "Regular" then absorb every chest and scatter. The footer win
 * amount controller is state shared by all of these steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using Slots.Common.Helpers;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs
{
    public class Slot409DoubleRsChestFlowProcessor
    {
        private readonly FooterWinAmountController _winAmountController;
        private readonly Slot409ReSpinsPanelAggregationController _reSpinsPanelAggregationController;
        private readonly Slot409StickyIconsProvider _stickyIconsProvider;

        public Slot409DoubleRsChestFlowProcessor(Slot409ReSpinsPanelAggregationController reSpinsPanelAggregationController,
            FooterWinAmountController winAmountController,
            Slot409StickyIconsProvider stickyIconsProvider)
        {
            _reSpinsPanelAggregationController = reSpinsPanelAggregationController;
            _winAmountController = winAmountController;
            _stickyIconsProvider = stickyIconsProvider;
        }

        /// <summary>
        /// Both grids run concurrently and the returned task completes only when both have
        /// finished.
        /// </summary>
        public Task BeginRsProcessAsync(CancellationToken token) =>
            Task.WhenAll(BeginRsProcessAsync("GRID_0", _stickyIconsProvider.GetScatters("GRID_0"), token),
                BeginRsProcessAsync("GRID_1", _stickyIconsProvider.GetScatters("GRID_1"), token));

        private async Task BeginRsProcessAsync(string tag, IList<Slot409StickyIconUiControl> scatters, CancellationToken token)
        {
            // All scatter win animations in the grid play together before any values are counted.
            await Task.WhenAll(scatters.Select(c => c.WinAsync(token))).WithCancellation(token);

            _reSpinsPanelAggregationController.Highlight(tag, Slot409ChestType.Black);
            _reSpinsPanelAggregationController.Highlight(tag, Slot409ChestType.Brown);
            // Each grid call highlights the shared GRID_2 White panel, so it is highlighted twice.
            _reSpinsPanelAggregationController.Highlight("GRID_2", Slot409ChestType.White);

            // Running sum for this grid. With scatters worth 5 and 10, the Black and Brown panels
            // show 5 and then 15, and the footer receives +5 and then +10.
            long chestWinAmount = 0;
            foreach (var scatter in scatters)
            {
                // The cast to long drops any fractional part of the coin value.
                chestWinAmount += (long)scatter.CoinsValue;

                _winAmountController.UpdateAmount((long)scatter.CoinsValue);

                _reSpinsPanelAggregationController.SetValue(tag, Slot409ChestType.Black, chestWinAmount);
                _reSpinsPanelAggregationController.SetValue(tag, Slot409ChestType.Brown, chestWinAmount);

                // The White panel mirrors the footer total, which is shared with the other grid,
                // so it can include values from both grids.
                _reSpinsPanelAggregationController.SetValue("GRID_2", Slot409ChestType.White, _winAmountController.CurrentWinAmount);

                // Scatters are counted one at a time; each value is shown before its animation is
                // awaited.
                await scatter.AnimAsync(token);
            }
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            await Task.WhenAll(ProcessAsync("GRID_0", _stickyIconsProvider.GetNewChests("GRID_0"), token),
                ProcessAsync("GRID_1", _stickyIconsProvider.GetNewChests("GRID_1"), token));

            await ProcessWhiteChestAsync(token);
        }

        private async Task ProcessAsync(string slotTag, IList<Slot409StickyIconUiControl> newChests, CancellationToken token)
        {
            // A null or empty list means no new chests in this grid, and nothing is animated.
            if (newChests.IsNullOrEmpty())
                return;

            await Task.WhenAll(newChests.Select(c => c.WinAsync(token))).WithCancellation(token);

            // Each scatter's animation is started before the value is added and awaited after it,
            // so the number changes while the scatter animates. A brown chest at 0 with scatters
            // of 3 and 4 ends at 7.
            foreach (var brownChest in _stickyIconsProvider.GetNewBrownChests(slotTag))
            {
                foreach (var scatter in _stickyIconsProvider.GetScatters(slotTag))
                {
                    var animTask = scatter.AnimAsync(token);
                    brownChest.SetValue(brownChest.CoinsValue + scatter.CoinsValue);
                    await animTask;
                }

                // The first overload adds the chest value to the footer win and the grid's Black
                // panel. The second only adds it to the GRID_2 White panel, so the footer counts
                // each chest once.
                await Task.WhenAll(
                    UpdatePanelAsync(slotTag, brownChest.CoinsValue, Slot409ChestType.Black, token),
                    UpdatePanelAsync("GRID_2", Slot409ChestType.White, brownChest.CoinsValue, token)).WithCancellation(token);
            }

            // Brown chests are updated first, so a black chest collects the already increased
            // brown values.
            foreach (var blackChest in _stickyIconsProvider.GetNewBlackChests(slotTag))
            {
                foreach (var chest in _stickyIconsProvider.GetBrownBlackChestsAndScatters(slotTag))
                {
                    // Skips the black chest itself, compared by icon position, and any icon worth
                    // zero.
                    if (chest.IconIndex.Equals(blackChest.IconIndex) || chest.CoinsValue == 0)
                        continue;

                    var animTask = chest.AnimAsync(token);
                    blackChest.SetValue(blackChest.CoinsValue + chest.CoinsValue);
                    await animTask;
                }

                await Task.WhenAll(
                    UpdatePanelAsync(slotTag, blackChest.CoinsValue, Slot409ChestType.Black, token),
                    UpdatePanelAsync("GRID_2", Slot409ChestType.White, blackChest.CoinsValue, token)).WithCancellation(token);
            }
        }

        /// <summary>
        /// Runs after both grids finish, so white chests collect the final values of all brown and
        /// black chests.
        /// </summary>
        private async Task ProcessWhiteChestAsync(CancellationToken token)
        {
            foreach (var whiteChest in _stickyIconsProvider.GetNewWhiteChests("Regular"))
            {
                var chestsAndScatters = _stickyIconsProvider.GetAllChestsAndScatters("Regular");
                foreach (var chest in chestsAndScatters)
                {
                    if (chest.IconIndex.Equals(whiteChest.IconIndex) || chest.CoinsValue == 0)
                        continue;

                    var animTask = chest.AnimAsync(token);
                    whiteChest.SetValue(whiteChest.CoinsValue + chest.CoinsValue);
                    await animTask;
                }

                // This overload also adds the white chest's total to the footer win.
                await UpdatePanelAsync("GRID_2", whiteChest.CoinsValue, Slot409ChestType.White, token);
            }
        }

        /// <summary>
        /// Updates the footer win before the panel; the other overload leaves the footer unchanged.
        /// </summary>
        private Task UpdatePanelAsync(string tag, double coinsValue, Slot409ChestType chestType, CancellationToken token)
        {
            _winAmountController.UpdateAmount((long)coinsValue);
            return UpdatePanelAsync(tag, chestType, coinsValue, token);
        }

        private Task UpdatePanelAsync(string tag, Slot409ChestType chestType, double value, CancellationToken token)
        {
            // The value is added before the panel animation starts, so the animation shows the new
            // total.
            _reSpinsPanelAggregationController.AddValue(tag, chestType, value);
            return _reSpinsPanelAggregationController.AnimAsync(tag, chestType, token);
        }
    }
}
