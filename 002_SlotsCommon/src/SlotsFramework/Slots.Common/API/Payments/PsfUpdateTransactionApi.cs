/*
 * Posts transaction updates to the update-transaction service with a per-call timeout. The
 * injected provider builds the base request from the store-specific parameters. This class then
 * sets the API version, the recovery flag, the caller's payment method id and the ticket.
 * TransactionResponseConvertor turns the raw response into a ticket-status response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;
using Slots.Common.PaymentsV2;
using TransactionStatusWithInfoResponse = Slots.Common.API.Model.Payments.TransactionStatusWithInfoResponse;

namespace Slots.Common.API.Payments
{
    public class PsfUpdateTransactionApi : ApiBaseWithSessionCheck, IPaymentTransactionApi
    {
        private readonly IUpdateTransactionRequestProvider _updateTransactionRequestProvider;
        private readonly RpcAddress _updateTransactionRpc;

        public PsfUpdateTransactionApi(
            IRequestConveyorWithSessionCheck requestConveyor,
            IUpdateTransactionRequestProvider updateTransactionRequestProvider) 
            : base(requestConveyor, new ClientApiServerCommunicator(ServerType.UpdateTransactionService))
        {
            _updateTransactionRequestProvider = updateTransactionRequestProvider;
            // Built once with WithExpectNullData; the timeout is applied per call through
            // WithTimeout.
            _updateTransactionRpc = CreateAddressPost("transaction/update").WithExpectNullData();
        }

        public Task<TransactionStatusWithTicketResponse> UpdateTransaction(
            string transactionId,
            PaymentMethod paymentMethod,
            IDictionary<string, string> storeSpecificParams,
            bool recoveryFlow,
            string apiVersion,
            System.TimeSpan timeout,
            Slots.Common.Payments.Model.BillingPaymentMethod billingPaymentMethod = Slots.Common.Payments.Model.BillingPaymentMethod.Default)
        {
            var request = _updateTransactionRequestProvider.GetUpdateTransactionRequest(storeSpecificParams);
            request.apiVersion = apiVersion;
            request.recovery = recoveryFlow;
            // The enum is cast to its int id, and unlike the EPayments variant, the caller's
            // method is sent unchanged.
            request.paymentMethodId = (int)paymentMethod;
            // Both null and "" send no ticket, while a non-empty id is sent as is.
            request.transactionTicket = !string.IsNullOrEmpty(transactionId) ? transactionId : null;

            // The request is filled before the call, so the factory lambda simply returns it.
            return TransactionResponseConvertor.PrepareCommonResponseEntity(
                RequestConveyor.MakeRequestAsync<TransactionStatusWithInfoResponse>(
                    _updateTransactionRpc.WithTimeout(timeout),
                    () => request));
        }
    }
}
