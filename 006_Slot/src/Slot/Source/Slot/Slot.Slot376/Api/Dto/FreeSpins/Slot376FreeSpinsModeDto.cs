/*
 * Carries the numeric id of the free-spin mode reported by the server.
 */
namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376FreeSpinsModeDto
    {
        public int ModeId { get; set; }
    }
}
