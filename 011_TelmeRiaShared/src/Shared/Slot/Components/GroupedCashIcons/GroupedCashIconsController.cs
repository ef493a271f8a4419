/*
 * Cash icons controller for one tagged group of icon ids. It creates GroupedCashIconItem instances
 * and can force a text value onto the whole group or onto a single registered icon.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using ReelsEngine;
using XLog;

namespace TelmeRia.Shared.Slot.Components.GroupedCashIcons
{
    public class GroupedCashIconsController : CashIconsController<GroupedCashIconItem>, IGroupedCashIconsController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GroupedCashIconsController");
        /// <summary>
        /// These are the ids DefaultGroupedCashIconsComponent iterates to register icons under this
        /// controller's Tag.
        /// </summary>
        public IList<int> IconIds { get; private set; }
        public string Tag { get; private set; }

        public GroupedCashIconsController( IList<int> iconIds, string tag)
        {
            Tag = tag;
            IconIds = iconIds;
        }

        public void SetForcedValue(string value)
        {
            // Each id is handled separately, so unregistered ids are logged one by one while the
            // rest still change.
            foreach (int i in IconIds)
            {
                SetForcedValue(i, value);
            }
        }

        public void SetForcedValue(int iconId, string value)
        {
            // Only icons already registered in the base class's IconsById can be forced.
            if (IconsById.TryGetValue(iconId, out var icon))
            {
                icon.SetForced(value);
            }
            else
            {
                Log.Error($"Icon with Id {iconId} does not registered");
            }
        }

        protected override GroupedCashIconItem CreateItem(IIconModel iconModel, int iconId, IList<Monosyne.Scene.V3.AbstractTextRendererNode> text, double price, string prefix)
        {
            // The icon model is not used when creating grouped items.
            return new GroupedCashIconItem(iconId , text, price, prefix);
        }
    }
}
