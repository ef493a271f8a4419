/*
 * Reduced image set for a page, holding only two background URLs.
 */
namespace Slots.Common.API.Model.Payments
{
    public class PaymentPageLocalizedImagesModel
    {
        public string NewBackgroundUrl { get; set; }
        public string BackgroundUrl { get; set; }
    }
}
