/*
 * Localized image URLs for a payment page, with a size string and an asset id.
 */
namespace Slots.Common.API.Model.Payments
{
    public class LocalizedImagesUrls
    {
        public string BuyButtonUrl { get; set; }
        public string NewBackgroundUrl { get; set; }
        public string TierIconUrl { get; set; }
        public string CloseButtonUrl { get; set; }
        public string RadioButtonUrl { get; set; }
        public string QuickBuyBackgroundUrl { get; set; }
        public string BackgroundUrl { get; set; }
        public string BoosterBoxUrl { get; set; }
        /// <summary>
        /// Size is kept as a string, not a number.
        /// </summary>
        public string Size { get; set; }
        public long AssetId { get; set; }
    }
}
