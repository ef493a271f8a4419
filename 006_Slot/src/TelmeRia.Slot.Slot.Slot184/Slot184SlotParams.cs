/*
 * Configures this slot: the footer is hidden in the mini-game, and icons 1, 39 and 40 are
 * scatters, each counting with one icon on a reel.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot184
{
    internal class Slot184SlotParams : SeparatedResourceSlotParams
    {
        public Slot184SlotParams()
        {
            ShowFooterInMiniGame = false;
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr { iconId = 1, minCountIconOnReel = 1},
                new IconDescr { iconId = 39, minCountIconOnReel = 1},
                new IconDescr { iconId = 40, minCountIconOnReel = 1}
            };
        }
    }
}
