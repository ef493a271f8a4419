/*
 * Payment option carrying an integer treat-points count on top of the base fields.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class PachinkoReplayCurrencyInfo : CurrencyInfoBase
    {
        public int TreatPoints { get; set; }
    }
}
