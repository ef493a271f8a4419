/*
 * Sets up this slot's icon roles in the constructor: there are no bonus icons, two scatter
 * descriptors and one wild descriptor. Each call to CreateResourceConvention returns a new
 * SeparatedResourceNameConvention.
 */
#nullable enable
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot308
{
    internal class Slot308SlotParams : DefaultGraphicsSlotParams
    {
        public Slot308SlotParams()
        {
            BonusIcons = new List<IconDescr>()
            {
            };

            ScatterIcons = new List<IconDescr>()
            {
                new IconDescr(1, 1),
                new IconDescr(12, 1),
            };

            WildIcons = new List<IconDescr>()
            {
                new IconDescr(2, 1),
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }
    }
}
