/*
 * Response naming a machine id and the kind of extra win as a string.
 */
namespace Slots.Common.API.Model.ExtraWin
{
    public class ExtraWinInfoResponse
    {
        public int MachineId { get; set; }
        public string WinType { get; set; }
    }
}
