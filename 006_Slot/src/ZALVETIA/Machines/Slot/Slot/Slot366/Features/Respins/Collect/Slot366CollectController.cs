/*
 * Animates the green-respin collect, where a collecting scatter pulls the prices of the other
 * sticky scatters into itself. GetScats supplies old scats, which only need their final price
 * written, and new scats, which are animated one after another under a skippable token. The sticky
 * scatter icons are fetched once, sorted, and shared by every step, and scat positions are matched
 * to icons by equality. Any cancellation, including a skip, ends in SetScatsForced, which writes
 * final prices for both lists.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect
{
    using TelmeRia.Slot.Footer;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Footer;
    using Shared.Managers;
    using Model.ReSpin;
    using Monosyne;

    using Shared.Slot.Components.SkippableToken;
    using Shared.Slot.Components.StickyIcons;
    using Slots.Common.Helpers;

    using Features.Scatters;
    using Monosyne;
    using Monosyne.Ext;

    public class Slot366CollectController
    {
        private readonly IStickyIconController _stickyIconsController;
        private readonly ISlot366ScatCollectProvider _scatCollectProvider;
        private readonly ISlot366CollectModeConfig _collectModeConfig;
        private readonly SlotSkippableTokenProvider _slotSkippableTokenProvider;
        private readonly GameFeatureManager _betManager;
        private readonly ISpinStopFooter _footer;
        private readonly IFramePulse _framePulse;

        public Slot366CollectController(IStickyIconController stickyIconsController,
                                        ISlot366ScatCollectProvider scatCollectProvider,
                                        ISlot366CollectModeConfig collectModeConfig,
                                        GameFeatureManager betManager,
                                        IFramePulse framePulse,
                                        ISpinStopFooter footer,
                                        SlotSkippableTokenProvider slotSkippableTokenProvider)
        {
            _stickyIconsController = stickyIconsController;
            _scatCollectProvider = scatCollectProvider;
            _collectModeConfig = collectModeConfig;
            _betManager = betManager;
            _framePulse = framePulse;
            _footer = footer;
            _slotSkippableTokenProvider = slotSkippableTokenProvider;
        }

        public async Task CollectAsync(CancellationToken token)
        {
            var scats = _scatCollectProvider.GetScats();

            // The sort fixes the order in which other icons are drained in CollectScatAsync:
            // ascending X, then ascending Y.
            var stickyIcons = _stickyIconsController.GetIcons<Slot366ScatterUiControl>()
                                                    .OrderBy(point => point.CurrentPosition.X)
                                                    .ThenBy(point => point.CurrentPosition.Y)
                                                    .ToList();
            try
            {
                SetScats(scats.OldGreenScats, stickyIcons);

                if (scats.NewGreenScats.Any())
                {
                    // The skippable source is created only when there is something to animate. It
                    // is disposed when this block ends, also when a collect step throws.
                    using var skippableTokenSource = _slotSkippableTokenProvider.GetSkippableToken();
                    var skippbleToken = skippableTokenSource.Token;

                    foreach (var scat in scats.NewGreenScats)
                    {
                        await CollectScatAsync(scat, stickyIcons, skippbleToken);
                    }
                    // If the skip came after the last step had already finished, this still
                    // throws, so the catch forces all final prices.
                    skippableTokenSource.Token.ThrowIfCancellationRequested();
                }
            }
            catch (OperationCanceledException)
            {
                SetScatsForced(scats, stickyIcons);
            }
        }

        private void SetScatsForced(Slot366CollectScatModel scats,
                                    List<Slot366ScatterUiControl> stickyIcons)
        {
            SetScats(scats.OldGreenScats, stickyIcons);
            SetScats(scats.NewGreenScats, stickyIcons);
        }

        private void SetScats(List<Slot366CollectScatInfo> scats,
                              IList<Slot366ScatterUiControl> stickyIcons)
        {
            foreach (var scat in scats)
            {
                // First throws if no sticky icon sits at a scat's position.
                stickyIcons.First(x => x.CurrentPosition.Equals(scat.Position))
                           .SetPrice(CalculateScatValue(scat.ScatValue));
            }
        }

        private async Task CollectScatAsync(Slot366CollectScatInfo scat,
                                            IList<Slot366ScatterUiControl> stickyIcons,
                                            CancellationToken token)
        {
            var stickyIcon = stickyIcons.First(x => x.CurrentPosition.Equals(scat.Position));
            var collectableIcons = stickyIcons.ToList();
            foreach (var collectableIcon in collectableIcons)
            {
                // The target itself and icons of the collect colour are never drained. An icon
                // with Multiplier 0 is skipped by the inner loop as well.
                if (collectableIcon == stickyIcon ||
                    collectableIcon.Model.Color == _collectModeConfig.ScatCollectColor)
                {
                    continue;
                }

                // Each multiplier step collects the icon once and adds its Price to the target. An
                // icon with Price 20 and Multiplier 3 adds 60 over three animations.
                for (var i = 0; i < collectableIcon.Model.Multiplier; i++)
                {
                    await collectableIcon.CollectAsync(token);

                    await _framePulse.StartActionSafeAsync(stickyIcon.SetAddPriceAction(collectableIcon.Model.Price), token)
                                     .WithCancellation(token);
                }
            }

            // The animated sum is overwritten with the scat's own value, so the target ends on the
            // same price whether the animation ran fully or was skipped.
            stickyIcon.SetPrice(CalculateScatValue(scat.ScatValue));
        }

        /// <summary>
        /// Scales the price by the feature value as a percentage. For example, a price of 50 with
        /// FeatureValue 200 gives 100.
        /// </summary>
        private long CalculateScatValue(int price) => price * _betManager.FeatureValue / 100;
    }
}
