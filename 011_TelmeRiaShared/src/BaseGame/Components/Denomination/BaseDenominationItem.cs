/*
 * Plain data holder pairing a bet amount with an active flag.
 */
namespace TelmeRia.Slot.Common.Denomination
{
    public class BaseDenominationItem
    {
        public bool IsActive { get; set; }
        public double Bet { get; set; }
    }
}
