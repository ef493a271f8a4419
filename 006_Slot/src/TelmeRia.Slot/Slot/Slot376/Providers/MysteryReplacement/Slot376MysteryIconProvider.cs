/*
 * Converts the server's mystery icon replacements, keyed by position strings, into a model listing
 * each cell's grid point and the icon ids it changes from and to.
 */
using System.Linq;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.MysteryReplacement;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;

namespace TelmeRia.Slot.Slot.Slot376.Providers.MysteryReplacement;

public class Slot376MysteryIconProvider : ISlot376MysteryIconProvider
{
    public Slot376MysteryIconReplacementsModel Convert(Slot376MysteryIconReplacementDto iconReplacementDto)
    {
        return new Slot376MysteryIconReplacementsModel(
            iconReplacementDto.Replacements.Select(iconReplacement => new Slot376MysteryIconReplacementModel
            {
                Position = ConvertToPoint(iconReplacement.Key),
                FromIconId = iconReplacement.Value.FromIcon,
                ToIconId = iconReplacement.Value.ToIcon
            }).ToList());
    }

    private Monosyne.Point ConvertToPoint(string position)
    {
        // The key format matches the jackpot positions: the part before the first underscore is
        // ignored, so "a_0_2" gives (0, 2), and shorter or non-numeric keys throw.
        string[] items = position.Split('_');
        int x = int.Parse(items[1]);
        int y = int.Parse(items[2]);
        return new Monosyne.Point(x, y);
    }
}
