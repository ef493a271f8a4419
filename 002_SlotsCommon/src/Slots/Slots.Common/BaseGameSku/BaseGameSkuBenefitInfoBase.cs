/*
 * Shared benefit data for a base game SKU: machine label, bet value and two asset URLs.
 */
namespace Slots.Common.BaseGameSku
{
    public class BaseGameSkuBenefitInfoBase
    {
        public BaseGameSkuFeatureLabel MachineLabel { get; set; }
        public long BetValue { get; set; }
        public string BenefitIconUrl { get; set; }
        public string BenefitWidgetUrl { get; set; }
    }
}
