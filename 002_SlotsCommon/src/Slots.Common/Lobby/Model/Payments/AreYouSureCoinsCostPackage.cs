/*
 * Pairs a cost with an amount, both held as doubles.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class AreYouSureCoinsCostPackage
    {
        public double Cost { get; set; }
        public double Amount { get; set; }
    }
}
