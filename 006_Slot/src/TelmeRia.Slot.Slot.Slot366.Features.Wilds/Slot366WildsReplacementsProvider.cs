/*
 * Decides how one reel's wild icons, sorted by line, are merged: two adjacent wilds or any three
 * become a single count-specific wild id on the first icon, and the rest are set to the empty
 * icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot366.Configs;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.Features.Wilds
{
    public class Slot366WildsReplacementsProvider : ISlot366WildsReplacementsProvider
    {
        private readonly Slot366IconsConfig _iconsConfig;

        public Slot366WildsReplacementsProvider(Slot366IconsConfig iconsConfig)
        {
            _iconsConfig = iconsConfig;
        }

        public IList<IconIndex> GetReplacements(IList<IconIndex> icons)
        {
            // With no wild or a single wild there is nothing to merge.
            if (icons.Count <= 1)
            {
                return new List<IconIndex>();
            }

            // Two wilds merge only when their lines differ by exactly one; three wilds are not
            // checked for adjacency.
            if (icons.Count == 2 && Math.Abs(icons[0].Line - icons[1].Line) != 1)
            {
                return new List<IconIndex>();
            }

            if (icons.Count <= 3)
            {
                icons.ForEach(icon =>
                {
                    icon.DrawableIndex = _iconsConfig.EmptyIcon;
                });
                
                var tragetIcon = icons.First();
                var targetIconId = _iconsConfig.WildIconsMappingsByCount[icons.Count];
                
                tragetIcon.DrawableIndex = targetIconId;
            }
            
            // More than three wilds are returned with their ids unchanged, and the caller still
            // applies them as replacements.
            return icons;
        }
    }
}
