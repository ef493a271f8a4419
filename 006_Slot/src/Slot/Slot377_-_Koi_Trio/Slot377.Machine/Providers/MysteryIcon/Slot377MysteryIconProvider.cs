/*
 * Turns a response's mystery icon section into a list of replacement models, each pairing a source
 * icon with the icon it becomes, with one entry per source icon.
 */
namespace TelmeRia.Slot.Slot.Slot377.Providers.MysteryIcon
{
    using System.Linq;

    using TelmeRia.Slot.Slot.Slot377.Api.Dto.MysteryIcon;
    using TelmeRia.Slot.Slot.Slot377.Model;

    using Monosyne.Ext;

    public class Slot377MysteryIconProvider : ISlot377MysteryIconProvider
    {
        public System.Collections.Generic.List<Slot377MysteryReplacementModel> Convert(Slot377MysteryIconDto sourceMysteryIcon)
        {
            // With no section or no replacements, a new empty list is returned, never null.
            if (sourceMysteryIcon == null || sourceMysteryIcon.Replacements.IsNullOrEmpty())
            {
                return new System.Collections.Generic.List<Slot377MysteryReplacementModel>();
            }

            // Keyed by FromIcon, and the first pair in the order Replacements.Values yields them
            // wins. For example, 3→7, 3→9, 5→7 gives 3→7 and 5→7.
            var uniqueMysteryReplacements = new System.Collections.Generic.Dictionary<int, int>();
            foreach (var mysteryReplacement in sourceMysteryIcon.Replacements.Values)
            {
                if (!uniqueMysteryReplacements.ContainsKey(mysteryReplacement.FromIcon))
                {
                    uniqueMysteryReplacements.Add(mysteryReplacement.FromIcon, mysteryReplacement.ToIcon);
                }
            }

            return uniqueMysteryReplacements.Select(
                k =>
                new Slot377MysteryReplacementModel(k.Key, k.Value))
                .ToList();
        }
    }
}
