/*
 * Declares callbacks that receive a payment and the NPS transaction status response at each step:
 * after the transaction update finishes, while a status query is still in process, and when that
 * query completes. TExtra must be a class with a parameterless constructor.
 */
using ApiCommunication.Network;
using InAppPurchases;

namespace Slots.Common.PaymentsV2.NPS
{
    /// <summary>
    /// Listens all NPS verify steps
    /// </summary>
    public interface IVerifyPurchaseObserver<TPurchase, TExtra>
        where TPurchase : Purchase
        where TExtra : class, new()
    {
        void OnUpdateTransactionCompleted(Payment<TPurchase, TExtra> payment,
            ApiResponse<TransactionStatusResponseNps> apiResponse);

        void OnGetTransactionStatusInProcess(Payment<TPurchase, TExtra> payment, 
            ApiResponse<TransactionStatusResponseNps> apiResponse);

        void OnGetTransactionStatusCompleted(Payment<TPurchase, TExtra> payment,
            ApiResponse<TransactionStatusResponseNps> apiResponse);
    }
}
