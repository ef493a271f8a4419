/*
 * Extra payment page data: a Rus flag and a BoostMultiplier stored as a long.
 */
namespace Slots.Common.API.Model.Payments
{
    public class PaymentAdditionalData
    {
        public bool Rus { get; set; }
        public long BoostMultiplier { get; set; }
    }
}
