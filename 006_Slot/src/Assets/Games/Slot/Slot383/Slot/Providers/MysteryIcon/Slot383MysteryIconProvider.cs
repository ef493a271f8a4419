/*
 * Turns a mystery icon DTO into a list of from-icon to to-icon replacement models. It returns an
 * empty list when the DTO or its replacements are null or empty, and it keeps at most one
 * replacement per source icon.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.MysteryIcon;
using TelmeRia.Slot.Slot.Slot383.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot383.Providers.MysteryIcon
{
    public class Slot383MysteryIconProvider : ISlot383MysteryIconProvider
    {
        public List<Slot383MysteryReplacementModel> Convert(Slot383MysteryIconDto sourceMysteryIcon)
        {
            if (sourceMysteryIcon == null || sourceMysteryIcon.Replacements.IsNullOrEmpty())
            {
                return new List<Slot383MysteryReplacementModel>();
            }

            var replacements = new Dictionary<int, int>();
            foreach (var model in sourceMysteryIcon.Replacements.Values)
            {
                // When several entries share a FromIcon, the first one enumerated wins: entries
                // (3→7), (3→9), (5→2) yield 3→7 and 5→2.
                if (!replacements.ContainsKey(model.FromIcon))
                {
                    replacements.Add(model.FromIcon, model.ToIcon);
                }
            }

            return replacements.Select(k => new Slot383MysteryReplacementModel(k.Key, k.Value)).ToList();
        }
    }
}
