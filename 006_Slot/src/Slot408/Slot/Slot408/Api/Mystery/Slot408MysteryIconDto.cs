/*
 * Describes the mystery icon payload as a string-keyed map of replacements, each of which turns
 * one icon id into another.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot408.Api.Dto.Mystery
{
    public class Slot408MysteryIconDto
    {
        public Dictionary<string, Slot408ReplacementDto> Replacements { get; set; }
    }

    public class Slot408ReplacementDto
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }
}
