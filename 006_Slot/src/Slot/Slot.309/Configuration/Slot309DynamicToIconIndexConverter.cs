/*
 * Turns dynamic icons into icon indexes, passing each icon's id and the graphics reel count to its
 * position's GetIndex.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot309
{
    public class Slot309DynamicToIconIndexConverter
    {
        private readonly IGraphicsSlotParams _slotParams;

        public Slot309DynamicToIconIndexConverter(IGraphicsSlotParams slotParams)
        {
            _slotParams = slotParams;
        }

        public List<IconIndex> ConvertIntoIcons(IList<DynamicIcon> dynamicIcons)
        {
            // Output keeps input order and length, with one IconIndex per dynamic icon.
            return dynamicIcons.Select(i => i.position.GetIndex(_slotParams.ReelCount, i.id)).ToList();
        }
    }
}
