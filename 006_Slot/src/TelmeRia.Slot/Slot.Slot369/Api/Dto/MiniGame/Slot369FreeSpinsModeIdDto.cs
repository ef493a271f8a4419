/*
 * Numeric free-spin mode id; the start provider sets 1 when resuming on reSpin.
 */
#nullable disable
namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame
{
    public class Slot369FreeSpinsModeIdDto
    {
        public int modeId;
    }
}
#nullable restore
