/*
 * Collects the reel and line points of previous sticky icons from the keys of a replacements DTO,
 * ignoring the replacement values. Keys are split on underscores, and parts 1 and 2 become the
 * point. The start game route provider uses this to restore sticky icons.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Sticky
{
    public class Slot355PreviousStickyIconsProvider : IProvider<Slot355ReplacementsDto, Slot355StickyIconsModel>
    {
        public Slot355StickyIconsModel ConvertObject(Slot355ReplacementsDto obj)
        {
            var target = new Slot355StickyIconsModel(new List<Point>());
            Map(obj, target);

            return target;
        }

        public void Map(Slot355ReplacementsDto source, Slot355StickyIconsModel target)
        {
            foreach (var analysis in source.Replacements)
            {
                var positionParts = analysis.Key.Split('_');
                
                var reel = int.Parse(positionParts[1]);
                var line = int.Parse(positionParts[2]);
                
                target.Positions.Add(new Point(reel, line));
            }
        }
    }
}
