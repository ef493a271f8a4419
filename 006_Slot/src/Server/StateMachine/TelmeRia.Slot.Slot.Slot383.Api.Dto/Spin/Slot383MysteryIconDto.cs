/*
 * Mystery-icon result, holding a string-keyed map of icon replacements.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.MysteryIcon
{
    public class Slot383MysteryIconDto
    {
        public Dictionary<string, Slot383ReplacementDto> Replacements { get; set; }
    }
}
