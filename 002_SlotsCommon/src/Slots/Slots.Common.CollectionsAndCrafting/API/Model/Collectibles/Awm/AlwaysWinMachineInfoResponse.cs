/*
 * Holds a machine id, an availability flag, a long countdown and a spin count; the countdown's
 * unit is not fixed here.
 */
namespace Slots.Common.API.Model.Collectibles
{
    public class AlwaysWinMachineInfoResponse
    {
        public int MachineId { get; set; }
        public bool MachineAvailable { get; set; }
        public long Countdown { get; set; }
        public int SpinsCount { get; set; }
    }
}
