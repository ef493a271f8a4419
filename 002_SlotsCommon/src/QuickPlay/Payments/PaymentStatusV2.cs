namespace Slots.Common.Payments
{
    public enum PaymentStatusV2
    {
        None = 0,
        Created = 1,
        UserCanceled = 2,
        /// <summary>
        /// Transaction id is known, receipt is not confirmed 
        /// </summary>
        Purchased = 3,
        /// <summary>
        /// Transaction id and receipt are known, payment not compeleted 
        /// </summary>
        Confirmed = 4,
        /// <summary>
        /// Transaction id and receipt are known, payment compeleted 
        /// </summary>
        Completed = 5,
    }
}
