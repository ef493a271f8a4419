/*
 * Converts a SlotMysteryIconReplacementDto from the Api layer into a
 * SlotMysteryIconReplacementsModel from the Model layer, through its single Convert method.
 */
using TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement;
using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;

namespace TelmeRia.Shared.Maas.Providers
{
    public interface ISlotMysteryIconProvider
    {
        SlotMysteryIconReplacementsModel Convert(SlotMysteryIconReplacementDto iconReplacementDto);
    }
}
