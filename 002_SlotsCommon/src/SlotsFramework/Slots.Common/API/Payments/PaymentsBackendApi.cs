/*
 * Creates payment transactions and reads their status on the payments backend, sending API version
 * "3.0" in both requests. Creation posts the page, option and attribute ids, the transaction
 * source as an int, and a chosen payment method id only for EPayment billing. The status query
 * GETs a path that contains the transaction id.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.Payments;
using Slots.Common.Payments.Model;

namespace Slots.Common.API.Payments
{
    public class PaymentsBackendApi : ApiBaseWithSessionCheck, IPaymentsBackendApi
    {
        /// <summary>
        /// Sent as apiVersion by both CreateTransactionAsync and GetTransactionStatusAsync.
        /// </summary>
        private const string ApiVersion = "3.0";

        private const string PostCreateTransactionAddress = "transaction/create";
        private const string GetTransactionStatusAddress = "transaction/{0}/status";

        public PaymentsBackendApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new ClientApiServerCommunicator(ServerType.PaymentsBackend))
        { }

        public async Task<TransactionStatusWithTicketResponse> CreateTransactionAsync(
            long paymentPageId,
            long paymentOptionId,
            long pageAttributeId, 
            TransactionSource transactionSource, 
            BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            // Built on every call; the path never changes.
            var postCreateTransactionRpc = CreateAddressPost(PostCreateTransactionAddress);

            // chosenPaymentMethodId is 22 only when billing is EPayment; every other billing
            // method sends null.
            return await RequestConveyor.MakeRequestAsync<TransactionStatusWithTicketResponse>(
                postCreateTransactionRpc,
                () => new TransactionServiceCreateTransactionRequest
                {
                    paymentPageId = paymentPageId,
                    paymentOptionId = paymentOptionId,
                    pageAttributeId = pageAttributeId,
                    transactionSourceTypeId = (int)transactionSource,
                    apiVersion = ApiVersion,
                    chosenPaymentMethodId = billingPaymentMethod == BillingPaymentMethod.EPayment ? 22 : (int?)null,
                }).ConfigureAwait(false);
        }

        public async Task<GetTransactionStatusResponse> GetTransactionStatusAsync(string transactionId)
        {
            // A transaction id of "t1" gives "transaction/t1/status".
            var address = string.Format(GetTransactionStatusAddress, transactionId);
            var getTransactionStatusRpc = CreateAddressGet(address);

            return await RequestConveyor.MakeRequestAsync<GetTransactionStatusResponse>(
                getTransactionStatusRpc,
                () =>
                {
                    // The new request is filled through an Action that is invoked immediately,
                    // which has the same effect as an object initializer setting these two fields.
                    var request = new GetTransactionStatusRequest();
                    new System.Action<GetTransactionStatusRequest>(r =>
                        {
                            r.apiVersion = ApiVersion;
                            // The id therefore travels both in the path and as transactionTicket.
                            r.transactionTicket = transactionId;
                        })(request);
                    return request;
                }).ConfigureAwait(false);
        }
    }
}
