/*
 * Holds pet trigger info keyed by payment page type plus two nullable dates, with no behavior of
 * its own.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.Payments;

namespace Slots.Common.Pet
{
    public class PetPaymentPageCooldownInfo
    {
        public Dictionary<PaymentPageType, PetPaymentPageTriggerInfo> PetTriggerInfos { get; set; }
        public DateTime? FirstPurchaseDateInCycle { get; set; }
        public DateTime? FirstPaymentPageSeenDate {  get; set;}
    }
}
