/*
 * One icon replacement, from a source icon id to a target icon id.
 */
namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression
{
    public class Slot409ReplacementDto
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }
}
