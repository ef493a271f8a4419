/*
 * Carries everything a rolling offer popup needs in one object whose properties are set only in
 * the constructor: images keyed by string, payment page currency info, a list of benefit icon
 * states per int key, the option count and a disclaimer text.
 */
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Models;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public class RollingOfferV2DataDto
    {
        public IDictionary<string, WebImageNode> Images { get; }
        public IReadOnlyList<CoinsCurrencyInfoWithBg> PaymentPageInfo { get; }
        public IDictionary<int, List<IBenefitIconState>> BenefitsList { get; }
        public int OptionsCount { get; }
        public string DisclaimerText { get; }
        
        /// <summary>
        /// Only images is required; the other arguments default to null, zero and an empty string.
        /// Every argument is stored exactly as passed, with no copy and no null check.
        /// </summary>
        public RollingOfferV2DataDto(IDictionary<string, WebImageNode> images, IReadOnlyList<CoinsCurrencyInfoWithBg> currencyInfo = null, 
            IDictionary<int, List<IBenefitIconState>> benefitsList = null, int optionsCount = 0, string disclaimerText = "")
        {
            Images = images;
            PaymentPageInfo = currencyInfo;
            BenefitsList = benefitsList;
            OptionsCount = optionsCount;
            DisclaimerText = disclaimerText;
        }
    }
}
