/*
 * Contract for payment events in the TimeTravelBonus namespace. It exposes the funnel id as a
 * string and takes a buy action with its source, a payment page impression with its page model and
 * a success flag, and a page user action whose index defaults to 0.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Payments.Model;

namespace ZALVETIA.Common.Model.TimeTravelBonus
{
    public interface ITtbPaymentsWriter
    {
        string TranFunnelId { get; }
        
        void UserBuyAction(BuyActionSource buyActionSource);
        
        void PaymentPageImpressionEvent(PaymentPageLppcModel paymentInfo, bool isSuccess);
        
        void PaymentPageUserAction(bool isSuccess, int index = 0);
    }
}
