/*
 * Maps reel icon indices to feature ids through the flying config. For each icon, it has the
 * sticky icon controller create one item, and all the items are created concurrently. The removal
 * methods pass straight through to the sticky icon controller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276StickyIconsController
    { 
        private readonly ISlot276FlyingConfig _flyingConfig;
        private readonly Slot276StickyIconController _stickyIconController;

        public Slot276StickyIconsController(
            ISlot276FlyingConfig flyingConfig,
            Slot276StickyIconController stickyIconController)
        {
            _flyingConfig = flyingConfig;
            _stickyIconController = stickyIconController;
        }

        public Task<Slot276FlyingItemUiControl[]> StickIconsAsync(IEnumerable<IconIndex> icons, CancellationToken token)
        {
            // Each icon's DrawableIndex is looked up in FeatureIdByIconId, and a missing key
            // throws. The icon's reel position becomes the item's point. WhenAll returns the items
            // in input order.
            return Task.WhenAll(icons.Select(i => _stickyIconController.StickIconAsync(
                _flyingConfig.FeatureIdByIconId[i.DrawableIndex],
                i.AsPoint(), token)));
        }

        public void RemoveIcons()
        {
            _stickyIconController.RemoveIcons();
        }

        public void RemoveIcon(Monosyne.Point position)
        {
            _stickyIconController.RemoveIcon(position);
        }
    }
}
