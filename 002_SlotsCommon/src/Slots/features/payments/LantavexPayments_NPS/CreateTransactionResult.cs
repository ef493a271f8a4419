namespace Slots.Common.PaymentsV2.NPS
{
    /// <summary>
    /// Represents the data structure for the response returned
    /// from CreateTransaction.
    /// </summary>
    public class CreateTransactionResult
    {
        public string TransactionId;
        public string OfferId;
        public string GameId;
        public string Error;
    }
}
