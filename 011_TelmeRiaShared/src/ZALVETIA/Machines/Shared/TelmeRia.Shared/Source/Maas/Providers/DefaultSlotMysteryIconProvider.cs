/*
 * Converts a mystery-icon replacement DTO into a model holding a list of replacements. Each
 * dictionary entry, keyed by a position string, becomes one replacement with a parsed point and
 * the from and to icon ids.
 */
using System.Linq;
using TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement;
using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;
using Monosyne;

namespace TelmeRia.Shared.Maas.Providers
{
    public class DefaultSlotMysteryIconProvider : ISlotMysteryIconProvider
    {
        public SlotMysteryIconReplacementsModel Convert(SlotMysteryIconReplacementDto iconReplacementDto)
        {
            return new SlotMysteryIconReplacementsModel(iconReplacementDto.Replacements.Select(iconReplacement => new SlotMysteryIconReplacementModel
            {
                Position = ConvertToPoint(iconReplacement.Key),
                FromIconId = iconReplacement.Value.FromIcon,
                ToIconId = iconReplacement.Value.ToIcon
            }).ToList());
        }

        private Point ConvertToPoint(string position)
        {
            // The key is split on underscores, and the second and third parts become x and y, so
            // "a_3_1" gives (3, 1). A key with fewer than three parts, or with non-numeric
            // coordinates, throws.
            string[] coords = position.Split('_');
            int x = int.Parse(coords[1]);
            int y = int.Parse(coords[2]);
            return new Point(x, y);
        }
    }
}
