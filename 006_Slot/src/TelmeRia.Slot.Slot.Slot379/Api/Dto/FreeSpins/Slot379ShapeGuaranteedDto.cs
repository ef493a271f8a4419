/*
 * Holds a single flag, shapeGuaranteedTriggered, used by both spin and free-spin responses.
 */
using TelmeRia.Shared.Maas.Api.Dto.Attributes;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins
{
    [AutoInitCornerCase]
    public class Slot379ShapeGuaranteedDto
    {
        public bool shapeGuaranteedTriggered { get; set; }
    }
}
