/*
 * Wraps a free-spin mode id in a single integer property.
 */
namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class Slot332FreeSpinModeIdDto
    {
        public int Id { get; set; }
    }
}
