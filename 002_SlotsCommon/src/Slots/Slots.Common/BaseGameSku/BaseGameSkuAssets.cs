/*
 * Holds the machine label and the asset URLs of a base game SKU offer as plain settable properties
 * with no logic.
 */
namespace Slots.Common.BaseGameSku
{
    public class BaseGameSkuAssets
    {
        public BaseGameSkuFeatureLabel MachineLabel { get; set; }
        public string BenefitIconUrl { get; set; }
        public string PopupUrl { get; set; }
        public string BenefitWidgetUrl { get; set; }
        public string MachineButtonUrl { get; set; }
        public string AreYouSurePopupUrl { get; set; }
        public string InboxIconUrl { get; set; }
    }
}
