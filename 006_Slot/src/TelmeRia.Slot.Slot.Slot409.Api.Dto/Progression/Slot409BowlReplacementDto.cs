/*
 * Icon replacements keyed by string, each mapping one icon to another.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression
{
    public class Slot409BowlReplacementDto
    {
        public IDictionary<string, Slot409ReplacementDto> Replacements { get; set; }
    }
}
