/*
 * Holds one icon id, sent as ReplaceIconsByPositions in spin and start-game responses.
 */
using TelmeRia.Shared.Maas.Api.Dto.Attributes;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto
{
    [AutoInitCornerCase]
    public class Slot379MysteryFakeReelsReplacementDto
    {
        public int IconId { get; set; }
    }
}
