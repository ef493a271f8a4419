/*
 * Converts a mystery icon replacement dto from the response into the slot 376 replacements model.
 */
using TelmeRia.Slot.Slot.Slot376.Api.Dto.MysteryReplacement;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;

namespace TelmeRia.Slot.Slot.Slot376.Providers.MysteryReplacement
{
    public interface ISlot376MysteryIconProvider
    {
        Slot376MysteryIconReplacementsModel Convert(Slot376MysteryIconReplacementDto replacementResponse);
    }
}
