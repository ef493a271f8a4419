/*
 * Payment page date and configuration entries: a response array of end dates and a page id holder.
 */
namespace Slots.Common.API.Model.Payments
{
    public class GetPaymentPageDatesResponse
    {
        public PaymentPageDates[] Pages { get; set; }
    }

    public class PaymentPageDates
    {
        /// <summary>
        /// Stored as a long, with no unit given by the type.
        /// </summary>
        public long EndDate { get; set; }
    }

    public class PaymentPageConfiguration
    {
        public int PageId { get; set; }
    }
}
