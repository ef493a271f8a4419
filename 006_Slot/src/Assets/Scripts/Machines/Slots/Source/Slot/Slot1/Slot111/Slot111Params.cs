/*
 * Configures this slot as three lines with a big footer, a full-reel expanded wild, a custom
 * free-spin counter and no footer in mini games.
 */
using System.Collections.Generic;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot111
{
    internal class Slot111Params : DefaultGraphicsSlotParams
    {
        public Slot111Params()
        {
            LineCount = 3;
            FooterType = FooterType.Big;
            WildEnumerator = new FullReelWildEnumerator(3);
            WildIcons = new List<IconDescr>
                {new IconDescr(Slot111Helper.ExpandedWildIconId, 1)};
            UseGlobalProviderFactory = true;
            ShowFooterInMiniGame = false;
            IsCustomFreeSpinsCounter = true;
        }

        /// <summary>
        /// The enumerator is sized from the inherited reel count and the three lines.
        /// </summary>
        public override IIconEnumerator CreateIconEnumerator()
        {
            return new Slot111IconEnumerator(ReelCount, LineCount);
        }
    }
}
