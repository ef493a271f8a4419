/*
 * Converts a mystery icon dto into a list of mystery replacement models for slot 377.
 */
using TelmeRia.Slot.Slot.Slot377.Api.Dto.MysteryIcon;
using TelmeRia.Slot.Slot.Slot377.Model;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377.Providers.MysteryIcon
{
    public interface ISlot377MysteryIconProvider
    {
        public List<Slot377MysteryReplacementModel> Convert(Slot377MysteryIconDto sourceMysteryIcon);
    }
}
