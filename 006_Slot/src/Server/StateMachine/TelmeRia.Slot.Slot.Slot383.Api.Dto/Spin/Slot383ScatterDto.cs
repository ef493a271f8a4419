/*
 * Scatter result held as a string-keyed map of icon swaps. It uses its own nested Replacement
 * type, which has the same shape as Slot383ReplacementDto.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;

public class Slot383ScatterDto
{
    public Dictionary<string, Replacement> Replacements { get; set; }

    public class Replacement
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }
}
