/*
 * Carries one flag telling whether re-spins were triggered from free spins.
 */
namespace TelmeRia.Slot.Slot.Slot400.Api.Dto
{
    public class Slot400ReSpinOrigin
    {
        public bool ReSpinsTriggeredFromFreeSpins { get; set; }
    }
}
