/*
 * Sets slot 185's reel params from its config: the footer is hidden in mini games, and the scatter
 * and free-spins scatter icons are both scatters, each with a minimum count of one per reel.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot185
{
    internal class Slot185SlotParams : SeparatedResourceSlotParams
    {
        public Slot185SlotParams(Slot185Config config)
        {
            ShowFooterInMiniGame = false;
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr { iconId = config.Icons.ScatterIconId, minCountIconOnReel = 1 },
                new IconDescr { iconId = config.Icons.FreeSpinsScatterIconId, minCountIconOnReel = 1 }
            };
        }
    }
}
