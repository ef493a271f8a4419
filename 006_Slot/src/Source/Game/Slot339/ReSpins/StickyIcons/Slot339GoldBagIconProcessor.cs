/*
 * Resolves gold bag icons during re-spins: each stuck gold bag collects the prices of the other
 * stuck icons into its own price. For each bag, the other priced icons are taken in X then Y
 * order. Each one plays its win animation together with the bag, the bag's price grows by that
 * icon's price, and a reveal delay follows. When a bag has collected them all, its price goes to
 * the re-spin panel and is added to the footer win amount with an animated update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Sounds;
using TelmeRia.Slot.Slot.Slot339.ReSpins.UI;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    internal class Slot339GoldBagIconProcessor : IStickyIconProcessor
    {
        /// <summary>
        /// Length passed to the footer amount animation for each bag.
        /// </summary>
        private const int WinAnimationDuration = 1000;

        private readonly IFooterWinAmountController _footerWinAmount;
        private readonly IFramePulse _framePulse;
        private readonly Slot339ReSpinPanel _reSpinPanel;
        private readonly Slot339IconsConfig _iconsConfig;
        private readonly Slot339StickyIconsHolder _stickyIconsHolder;
        private readonly Slot339ReSpinSoundController _soundController;

        public Slot339GoldBagIconProcessor(IFramePulse framePulse,
            IFooterWinAmountController footerWinAmount,
            Slot339ReSpinPanel reSpinPanel,
            Slot339IconsConfig iconsConfig,
            Slot339StickyIconsHolder stickyIconsHolder,
            Slot339ReSpinSoundController soundController)
        {
            _framePulse = framePulse;
            _footerWinAmount = footerWinAmount;
            _reSpinPanel = reSpinPanel;
            _iconsConfig = iconsConfig;
            _stickyIconsHolder = stickyIconsHolder;
            _soundController = soundController;
        }
        
        
        public async Task RunIconAnimationsAsync(IEnumerable<IconIndex> iconIndexes, CancellationToken token)
        {
            // Keeps indexes whose DrawableIndex is the gold bag id and that the sticky holder has
            // at that position; the query is deferred, so the foreach below runs both filters
            // again.
            var filteredIconIndexes = iconIndexes
                .Where(point => point.DrawableIndex == _iconsConfig.GoldenBagIconId)
                .Where(indx => _stickyIconsHolder.ContainsIcon(indx.AsPoint()));

            if (filteredIconIndexes.IsNullOrEmpty())
            {
                return;
            }
            
            foreach (var iconIndex in filteredIconIndexes)
            {
                var icon = _stickyIconsHolder.GetIconByPosition(iconIndex.Reel, iconIndex.Line);
                
                // Takes every stuck icon except this bag whose price is nonzero, other bags
                // included; for example, a bag at price 5 with stuck icons priced 3 at (0,0) and 4
                // at (1,2) goes 5, 8, 12, and 12 is then sent to the panel and footer.
                var affectedIcons = _stickyIconsHolder.StickedIcons
                    .OrderBy(g => g.Position.X)
                    .ThenBy(h => h.Position.Y)
                    .Where(i => i.Icon != icon)
                    .Where(i => i.Icon.Price != 0)
                    .ToList(); 
                
                foreach (var affectedIcon in affectedIcons)
                {
                    // The affected icon's animation starts before the price update and the bag's
                    // starts after it, so the bag's text already shows the new price; both are
                    // awaited together.
                    var animationTask = affectedIcon.Icon.WinAnimationAsync(token);
                    icon.SetPrice(icon.Price + affectedIcon.Icon.Price);
                    var affectedIconAnimation = icon.WinAnimationAsync(token); 
                    _soundController.PlayGoldBagWinSound();
                    await Task.WhenAll(affectedIconAnimation, animationTask);

                    await GameTimer.Wait(_iconsConfig.StickyIconRevealDelay, _framePulse, token);
                }

                _reSpinPanel.AddGoldenWinAmount(icon.Price);
                // Adds to the footer amount as read at this moment, so several bags add up in
                // turn.
                await _footerWinAmount.SetAmountAsync(_footerWinAmount.CurrentWinAmount + icon.Price,
                    WinAnimationDuration, token);
            }
        }
    }
}
