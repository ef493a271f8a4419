/*
 * Symbol replacements made by the wild feature, each a position string and the icon id it turns
 * into.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class Slot332WildFeatureModifications
    {
        /// <summary>
        /// Starts as an empty list, so a new instance holds no replacements rather than null.
        /// </summary>
        public List<Replacement> Replacements { get; set; } = new List<Replacement>();
    }

    public class Replacement
    {
        public string Position { get; set; }
        public int ToIcon { get; set; }
    }
}
