/*
 * Contract for reporting install and purchase conversions to Google AdWords. Reports are keyed by
 * a conversion ID and a label per event, and ReportPurchase also takes the purchase cost.
 */
namespace Slots.Common.GoogleAdWords
{
    public interface IGoogleAdWords
    {
        string ConversionId { get; }
        string PurchaseConversationLabel { get; }
        string InstallConversationLabel { get; }
        bool IsNeedPaymentEvent { get; }

        void Initialize();
        void ReportInstall();
        void ReportPurchase(double cost);
    }
}
