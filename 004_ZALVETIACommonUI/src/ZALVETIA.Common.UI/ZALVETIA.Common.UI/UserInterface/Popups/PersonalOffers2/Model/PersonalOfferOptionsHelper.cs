/*
 * Chooses which payment options a personal offer shows and which one is preselected. If the SkuId
 * 0 bundle item of any option carries CoinsSkuData with Boost set, only those boosted options are
 * offered; otherwise every payment page option is.
 */
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.Model.BoostMode.Model;
using Monosyne.Ext;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.SkuData;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model
{
    public class PersonalOfferOptionsHelper
    {
        public static Option<object> GetDefault(IPersonalOffer offer)
        {
            var options = GetOptions(offer);
            // Preselects the option flagged DefaultOption and falls back to the first option in
            // the list.
            return options?.FirstOrDefault(option => option.DefaultOption) ?? options?.First();
        }

        public static IList<Option<object>> GetOptions(IPersonalOffer offer)
        {
            var options = GetBoostedOptions(offer);
            return options.IsNullOrEmpty() ? offer?.PaymentPage?.Options : options;
        }

        private static IList<Option<object>> GetBoostedOptions(IPersonalOffer offer)
        {
            if (offer == null)
            {
                return null;
            }

            return offer.PaymentPage?.Options?.FindAll(o =>
                (o.Bundle.BundleItems.FirstOrDefault(b => b.SkuId == 0)?.SkuData as CoinsSkuData)?.Boost == true);
        }
    }
}
