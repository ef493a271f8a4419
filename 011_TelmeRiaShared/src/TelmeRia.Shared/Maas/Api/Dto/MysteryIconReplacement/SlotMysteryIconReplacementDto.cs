/*
 * Server payload of mystery icon replacements: each position key maps to the icon id it held and
 * the icon id it became.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement
{
    // Mystery icons the server replaced, keyed by position ("pos_reel_line").
    public class SlotMysteryIconReplacementDto
    {
        /// <summary>
        /// Initialised empty, so a new DTO holds no replacements rather than a null map.
        /// </summary>
        public Dictionary<string, SlotMysteryIconReplacementItemDto> Replacements { get; set; } = new Dictionary<string, SlotMysteryIconReplacementItemDto>();
    }

    public class SlotMysteryIconReplacementItemDto
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }
}
