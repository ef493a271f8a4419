/*
 * Tooltip texts default to empty strings and the purchase title to "Free Spins", so none starts
 * out null.
 */
namespace Slots.Common.BaseGameSku
{
    public class BaseGameSkuFeatureLabel
    {
        public string TooltipTitle { get; set; } = string.Empty;
        public string TooltipText { get; set; } = string.Empty;
        public string PurchaseSuccessfulTitle { get; set; } = "Free Spins";
    }
}
