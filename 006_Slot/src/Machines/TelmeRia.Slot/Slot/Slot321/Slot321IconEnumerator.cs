/*
 * Swaps every empty-space icon in a reel's win tape for a random regular icon, then passes the
 * tape to the default enumerator. The pool comes from the "IsRegularSpins" condition: RegularIcons
 * while it holds, RegularFsIcons otherwise.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot321.Config;
using Monosyne.Ext.Utils;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot321
{
    public class Slot321IconEnumerator : DefaultIconEnumerator
    {
        private readonly Slot321MainConfig _config;
        private readonly ICondition _isRegularSpins;

        public Slot321IconEnumerator(Slot321MainConfig config, IConditionProvider conditionProvider, int reelCount, int lineCount) : base(reelCount, lineCount)
        {
            _config = config;
            _isRegularSpins = conditionProvider.GetCondition<ICondition>("IsRegularSpins");
        }

        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // ToArray gives a local array, so the replacement writes into it and not into the
            // caller's sequence.
            var icons = tapes.ToArray();
            ReplaceEmptySpaces(icons);
            base.SetWinTapes(reel, icons);
        }

        private void ReplaceEmptySpaces(IList<int> icons)
        {
            for (var i = 0; i < icons.Count; i++)
            {
                // Only ids equal to StickyConfig.EmptyIconId are replaced; all others pass through
                // unchanged.
                if (icons[i] == _config.StickyConfig.EmptyIconId)
                    icons[i] = GetRandomIcon();
            }
        }

        private int GetRandomIcon()
        {
            // The condition is checked on every call, so each replaced slot uses the pool in force
            // at that moment.
            var iconList = _isRegularSpins.IsSatisfied() ? _config.SlotConfig.RegularIcons : _config.SlotConfig.RegularFsIcons;
            return iconList[RandomUtils.Next(iconList.Count)];
        }
    }
}
