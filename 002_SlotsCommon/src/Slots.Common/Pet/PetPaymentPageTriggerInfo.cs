/*
 * Holds two long settings for a pet payment-page trigger: a cooldown and a cap limit.
 */
using Slots.Common.Payments.Model.Payment;

namespace Slots.Common.Pet
{
    public class PetPaymentPageTriggerInfo
    {
        public long Cooldown { get; set; }
        public long CapLimit { get; set; }        
    }
}
