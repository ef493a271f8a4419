/*
 * Sends the payment update-transaction call. The request is built by one of two injected
 * providers, chosen by billing method, and then gets its shared fields filled in. It is posted
 * through the session-checking request conveyor with a timeout given per call. The base class
 * builds the target address once in its constructor and reads it back through an overridable
 * property. PaymentTransactionApi binds the base to a ClientApiServerCommunicator for the
 * NewPaymentPageService server.
 */
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using ApiCommunication.Network;
using ApiCommunication.API.Infra.Communicators;
using Server = Slots.Common.Network.ServerType;
using Newtonsoft.Json;
using Slots.Common.Payments;
using Slots.Common.Payments.EPayments;
using Slots.Common.Payments.Model;
using Slots.Common.PaymentsV2;
using Slots.Common.Utils;
using Slots.Common.API.Infra.Communicators;

namespace Slots.Common.API
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class PaymentTransactionApiBase : ApiBaseWithSessionCheck, IPaymentTransactionApi
    {
        private readonly RpcAddress _updateTransactionRpc;

        private readonly IUpdateTransactionRequestProvider _updateTransactionRequestProvider;
        private readonly IEpaymentsUpdateTransactionRequestProvider _epaymentUpdateTransactionRequestProvider;

        /// <summary>
        /// UpdateTransaction reads this property rather than the field, so a subclass can send
        /// updates to a different address.
        /// </summary>
        protected virtual RpcAddress UpdateTransactionRpc =>  _updateTransactionRpc;

        public PaymentTransactionApiBase(IRequestConveyorWithSessionCheck requestConveyor, IUpdateTransactionRequestProvider updateTransactionRequestProvider, IEpaymentsUpdateTransactionRequestProvider epaymentUpdateTransactionRequestProvider, IServerCommunicator serverCommunicator) : base(requestConveyor, serverCommunicator)
        {
            _updateTransactionRequestProvider = updateTransactionRequestProvider;
            _epaymentUpdateTransactionRequestProvider = epaymentUpdateTransactionRequestProvider;
            _updateTransactionRpc = CreateAddressPost("public/paymentservice/transaction/updateTransaction.do").WithExpectNullData();
        }

        public Task<TransactionStatusWithTicketResponse> UpdateTransaction(
            string transactionId, PaymentMethod paymentMethod, IDictionary<string, string> storeSpecificParams,
            bool recoveryFlow, string apiVersion, TimeSpan timeout, 
            BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            // EPayment goes to the e-payment provider; every other value, Default included, goes
            // to the standard provider. Both get storeSpecificParams unchanged.
            var request = billingPaymentMethod == BillingPaymentMethod.EPayment ? _epaymentUpdateTransactionRequestProvider.GetUpdateTransactionRequest(storeSpecificParams) : _updateTransactionRequestProvider.GetUpdateTransactionRequest(storeSpecificParams);
            // These assignments run after the provider has built the request, so they replace any
            // values it set for these four fields.
            request.apiVersion = apiVersion;
            request.recovery = recoveryFlow;
            request.paymentMethodId = (int)paymentMethod;
            // A null or empty id is sent as null, so the two cases look the same to the server.
            request.transactionTicket = !string.IsNullOrEmpty(transactionId) ? transactionId : null;
            // The lambda returns the request already built above, so the provider runs when
            // UpdateTransaction is called, not when the conveyor invokes the factory.
            return RequestConveyor.MakeRequestAsync<TransactionStatusWithTicketResponse>(
                UpdateTransactionRpc.WithTimeout(timeout), () => request
            );
        }
    }

    public class PaymentTransactionApi : PaymentTransactionApiBase
    {
        /// <summary>
        /// Fixes the communicator to NewPaymentPageService, so callers pass only the conveyor and
        /// the two request providers.
        /// </summary>
        public PaymentTransactionApi(IRequestConveyorWithSessionCheck requestConveyor, IUpdateTransactionRequestProvider updateTransactionRequestProvider, IEpaymentsUpdateTransactionRequestProvider epaymentUpdateTransactionRequestProvider) : base(requestConveyor, updateTransactionRequestProvider, epaymentUpdateTransactionRequestProvider, new Infra.Communicators.ClientApiServerCommunicator(Server.NewPaymentPageService))
        {
        }
    }
}
