/*
 * Mystery icon result: a string-keyed map in which each entry replaces icon FromIcon with icon
 * ToIcon.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.MysteryIcon
{
    public class Slot377ReplacementDto
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }

    public class Slot377MysteryIconDto
    {
        public Dictionary<string, Slot377ReplacementDto> Replacements { get; set; }
    }
}
