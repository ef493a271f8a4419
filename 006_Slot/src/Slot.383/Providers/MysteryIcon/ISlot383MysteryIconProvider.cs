/*
 * Converts a mystery icon dto into a list of mystery replacement models for slot 383.
 */
using TelmeRia.Slot.Slot.Slot383.Api.Dto.MysteryIcon;
using TelmeRia.Slot.Slot.Slot383.Model;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot383.Providers.MysteryIcon
{
    public interface ISlot383MysteryIconProvider
    {
        public List<Slot383MysteryReplacementModel> Convert(Slot383MysteryIconDto sourceMysteryIcon);
    }
}
