/*
 * Converts a dictionary of replacements keyed by position strings into a list of IconIndex entries
 * holding each cell's column, row and original icon.
 */
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Replacements
{
    public class Slot355ViewReelsReplacementsProvider : IProvider<Slot355ReplacementsDto, Slot355ViewReelsReplacementsModel>
    {
        public Slot355ViewReelsReplacementsModel ConvertObject(Slot355ReplacementsDto obj)
        {
            var target = new Slot355ViewReelsReplacementsModel(new List<IconIndex>());
            Map(obj, target);
            return target;
        }

        public void Map(Slot355ReplacementsDto source, Slot355ViewReelsReplacementsModel target)
        {
            foreach (var replacementsItem in source.Replacements)
            {
                // The key is split on '_': part 1 is the column and part 2 the row, part 0 is
                // ignored. A key such as "p_2_3" gives column 2, row 3; fewer parts or non-numeric
                // parts throw.
                var idx = replacementsItem.Key.Split('_');
                var col = int.Parse(idx[1]);
                var row = int.Parse(idx[2]);

                target.Replacements.Add(new IconIndex(col, row, replacementsItem.Value.fromIcon, true));
            }
        }
    }
}
