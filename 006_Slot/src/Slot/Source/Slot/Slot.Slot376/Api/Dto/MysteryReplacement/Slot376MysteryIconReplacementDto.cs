/*
 * Mystery icon replacements keyed by string, with one FromIcon/ToIcon pair per key.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.MysteryReplacement
{
    public class Slot376MysteryIconReplacementDto
    {
        public Dictionary<string, Slot376MysteryIconInfo> Replacements { get; set; }
    }
}
