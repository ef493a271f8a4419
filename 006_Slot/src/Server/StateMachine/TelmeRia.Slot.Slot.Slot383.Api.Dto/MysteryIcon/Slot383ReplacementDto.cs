/*
 * Describes one icon swap: the icon id that is replaced and the icon id that replaces it.
 */
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.MysteryIcon
{
    public class Slot383ReplacementDto
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }
}
