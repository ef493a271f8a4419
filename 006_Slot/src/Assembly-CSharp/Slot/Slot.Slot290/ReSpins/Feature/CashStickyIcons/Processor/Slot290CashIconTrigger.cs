/*
 * Marks the cash icon at a grid position as triggered. A cell with no cash icon is skipped, since
 * the holder returns null.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public class Slot290CashIconTrigger
    {
        private readonly Slot290IconHolder<Icon.Slot290CashIconUiControl> _itemHolder;

        public Slot290CashIconTrigger(Slot290IconHolder<Icon.Slot290CashIconUiControl> itemHolder)
        {
            _itemHolder = itemHolder;
        }

        public void TriggerIcon(Point position)
        {
            Icon.Slot290CashIconUiControl icon = _itemHolder.GetIcon(position);
            icon?.Trigger();
        }
    }
}
