/*
 * Drives sticky icons during respins. Initialize and StickIconsAsync take the points to stick,
 * create and price an icon for each, empty giant reels and then run the icon processor animations.
 * RecoverStickyIcons rebuilds the icons from the response using recovery prices and runs no
 * animations. Both the start and recovery paths then show silver and golden win amounts on the
 * panel and add the golden amount to the footer. All steps share the sticky icons holder, which
 * the initializer fills and RemoveStickedIcons clears.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Sounds;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.Helpers;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors;
using Monosyne;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    internal class Slot339StickyIconsController
    {
        //DI
        private readonly Slot339ReSpinPanel _reSpinPanel;
        /// <summary>
        /// Shared with the initializer, the plus-one processor and the silver bag decorator, which
        /// all check it with ContainsIcon.
        /// </summary>
        private readonly Slot339StickyIconsHolder _iconHolder;
        private readonly Slot339StickyIconsProvider _stickyIconsProvider;
        private readonly Slot339StickyIconInitializer _stickyInitializer;
        private readonly Slot339DenominationHelper _denomination;
        private readonly Slot339ReSpinWinDataProvider _winDataProvider;
        private readonly Slot339ViewReelsController _viewReelsController;
        private readonly IStickyIconProcessor _iconProcessor;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountController;
        private readonly Slot339ReSpinSoundController _soundController;

        //Conditions
        private readonly ICondition _isLeftReSpin;
        /// <summary>
        /// Both conditions are looked up once by name here and re-evaluated on each ClearGiantIcons
        /// call.
        /// </summary>
        private readonly ICondition _isRightReSpin;

        //Contructor
        public Slot339StickyIconsController(
            Slot339ReSpinPanel reSpinPanel,
            Slot339StickyIconsHolder iconHolder,
            Slot339StickyIconsProvider stickyIconsProvider,
            Slot339StickyIconInitializer stickyInitializer,
            Slot339DenominationHelper denomination,
            Slot339ReSpinWinDataProvider winDataProvider,
            IConditionProvider conditionProvider,
            IStickyIconProcessor iconProcessor,
            IFooterWinAmountCalculatorController footerWinAmountController,
            Slot339ViewReelsController viewReelsController,
            Slot339ReSpinSoundController soundController)
        {
            _reSpinPanel = reSpinPanel;
            _iconHolder = iconHolder;
            _stickyIconsProvider = stickyIconsProvider;
            _stickyInitializer = stickyInitializer;
            _iconProcessor = iconProcessor;
            _footerWinAmountController = footerWinAmountController;
            _viewReelsController = viewReelsController;
            _soundController = soundController;

            _denomination = denomination;
            _winDataProvider = winDataProvider;

            //Conditions model
            _isLeftReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantLeft");
            _isRightReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantRight");
        }

        // External flow
        public async Task Initialize(SpinResponse spinResponse, CancellationToken token)
        {
            // Sounds are initialized before any icon is placed or animated.
            _soundController.Initialize();

            //Request sticky icons
            await StickIconsAsync(token);

            //Calculate win for silver bag
            var silverWin = _winDataProvider.GetSilverBagWin(spinResponse);
            // Raw wins go through GetIconValue, so a zero win shows as 0.
            var silverWinAmount = _denomination.GetIconValue(silverWin);
            _reSpinPanel.SetSilverWinAmount(silverWinAmount);

            var goldenWin = _winDataProvider.GetNextGoldBagWin(spinResponse);
            var goldenWinAmount = _denomination.GetIconValue(goldenWin);
            _reSpinPanel.SetGoldenWinAmount(goldenWinAmount);

            // Only the golden amount is added to the footer; the silver amount is shown on the
            // panel alone.
            _footerWinAmountController.AddAmount(goldenWinAmount);
        }

        //Sticked icons flow
        public async Task StickIconsAsync(CancellationToken token)
        {
            //Get icons index that we must to stick
            var points = _stickyIconsProvider.GetStickyIcons().ToList();
            // ToList makes one list that feeds both placement and processing. An empty result also
            // skips giant clearing. Placement must finish before processing, because the decorator
            // only animates icons already in the holder.
            if (points.IsNullOrEmpty())
            {
                return;
            }
            //Create divide stack for each icon 
            await PlaceIconsAsync(points, token);

            //Remove giant icon for giant reels and reel with giant icon, becaouse it remove all other icons
            ClearGiantIcons();

            //Process icon 
            await _iconProcessor.RunIconAnimationsAsync(points, token);

        }

        //Recover flow
        public async Task RecoverStickyIcons(SpinResponse spinResponse, CancellationToken token)
        {
            _soundController.Initialize();
            var points = _stickyIconsProvider
                .GetStickyIcons().ToList();
            if (points.IsNullOrEmpty())
            {
                return;
            }

            foreach (var point in points)
            {
                // Engine 0 is passed for every icon, so all positions use engine 0's symbol size.
                var icon = await _stickyInitializer.CreateIconAsync(0, point.AsPoint(), token);
                // Recovery prefers a dynamic icon value from the response over the paytable prize.
                var price = _denomination.GetRecoveryIconPrice(point.AsPoint(), icon);
                // The initializer returns null for non-sticky or already-held cells, hence the
                // null-conditional call.
                icon?.SetPrice(_denomination.GetIconValue(price));
            }

            //Remove giant icon for giant reels and reel with giant icon, becaouse it remove all other icons
            ClearGiantIcons();

            // Same silver, golden and footer sequence as Initialize, run on the recovered
            // response.
            var silverWin = _winDataProvider.GetSilverBagWin(spinResponse);
            var silverWinAmount = _denomination.GetIconValue(silverWin);
            _reSpinPanel.SetSilverWinAmount(silverWinAmount);

            var goldenWin = _winDataProvider.GetNextGoldBagWin(spinResponse);
            var goldenWinAmount = _denomination.GetIconValue(goldenWin);
            _reSpinPanel.SetGoldenWinAmount(goldenWinAmount);

            _footerWinAmountController.AddAmount(goldenWinAmount);
        }

        //Form RE spin 
        public void RemoveStickedIcons()
        {
            // Clearing the holder means later ContainsIcon checks no longer see the previous
            // round's icons.
            _iconHolder.ClearAll();
        }

        //Private section
        private async Task PlaceIconsAsync(IEnumerable<Core.BaseGame.IconIndex> points, CancellationToken token)
        {
            foreach (var point in points)
            {
                // Every point is expected to produce an icon here, since the result is
                // dereferenced without a null check.
                var icon = await _stickyInitializer.CreateIconAsync(0, point.AsPoint(), token);
                var price = _denomination.GetIconPrice(icon);
                icon.SetPrice(_denomination.GetIconValue(price));
            }
        }

        //Clear all Reels from giant icons to show sticky icons
        private void ClearGiantIcons()
        {
            // The two conditions are checked independently, so one call can empty both left and
            // right giant reels.
            if (_isLeftReSpin.IsSatisfied())
            {
                _viewReelsController.EmptyIconsForLeftGiantStopReels();
            }
            if (_isRightReSpin.IsSatisfied())
            {
                _viewReelsController.EmptyIconsForRightGiantStopReels();
            }
        }
    }
}
