/*
 * Current and total respin counts, both plain ints with no range checks.
 */
namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin
{
    public class Slot349MaasReSpins
    {
        public int CurrentReSpinAmount { get; set; }
        public int TotalReSpinAmount { get; set; }
    }
}
