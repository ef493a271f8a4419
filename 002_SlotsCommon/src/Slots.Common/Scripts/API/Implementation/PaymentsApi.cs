/*
 * Client for the payment-page service. It fetches payment pages by type or by id, in typed or
 * untyped form, creates transactions and queries their status. Updates are handed on to an
 * injected IPaymentTransactionApi, which holds its own address. The three addresses used here are
 * created once in the constructor. Every call posts a request built by a factory lambda through
 * the session-checking conveyor and returns the deserialized response.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Server = Slots.Common.Network.ServerType;
using Newtonsoft.Json;
using Slots.Common.Payments;
using BillingPaymentMethod = Slots.Common.Payments.Model.BillingPaymentMethod;
using Slots.Common.Utils;

namespace Slots.Common.API
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class PaymentsApi : ApiBaseWithSessionCheck
    {
        private readonly IPaymentTransactionApi _paymentTransactionApi;

        private readonly RpcAddress _getPaymentPageRpc;

        private readonly RpcAddress _createTransactionRpc;

        private readonly RpcAddress _getTransactionStatusRpc;

        public PaymentsApi(IRequestConveyorWithSessionCheck requestConveyor, IPaymentTransactionApi paymentTransactionApi) : base(requestConveyor, new Infra.Communicators.ClientApiServerCommunicator(Server.NewPaymentPageService))
        {
            _paymentTransactionApi = paymentTransactionApi;
            _createTransactionRpc = CreateAddressPost("public/paymentservice/transaction/createTransaction.do").WithExpectNullData();
            _getPaymentPageRpc = CreateAddressPost("public/paymentservice/page/getPaymentPage.do").WithExpectNullData();
            _getTransactionStatusRpc = CreateAddressPost("public/paymentservice/transaction/getTransactionStatus.do").WithExpectNullData();
        }

        /// <summary>
        /// The enum overload casts to int and forwards, so the int overload can also take page type
        /// numbers with no matching enum member.
        /// </summary>
        public Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType, string apiVersion)
        {
            return GetPaymentPage<T>((int)paymentPageType, screenResolutionType, apiVersion);
        }

        /// <summary>
        /// The caller chooses T, the type the page's payload is deserialized into; the enum values
        /// are sent as plain ints.
        /// </summary>
        public async Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(int paymentPageType, ScreenResolutionType screenResolutionType, string apiVersion)
        {
            var response = await RequestConveyor.MakeRequestAsync<GetPaymentPageResponse<T>>(_getPaymentPageRpc, () => new GetPaymentPageRequest
            {
                apiVersion = apiVersion,
                paymentPageType = paymentPageType,
                screenResolutionId = (int)screenResolutionType
            }).ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Same address and request body as the generic overloads; only the response type differs,
        /// so no caller-chosen payload type is involved.
        /// </summary>
        public async Task<GetPaymentPageResponse> GetPaymentPage(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType, string apiVersion)
        {
            var response = await RequestConveyor.MakeRequestAsync<GetPaymentPageResponse>(_getPaymentPageRpc, () => new GetPaymentPageRequest
            {
                apiVersion = apiVersion,
                paymentPageType = (int) paymentPageType,
                screenResolutionId = (int)screenResolutionType
            }).ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Uses the same getPaymentPage address but sends GetPaymentPageByIdLegacyRequest, with
        /// pageId in place of paymentPageType. The two lookups differ only in the fields of the
        /// request body.
        /// </summary>
        public async Task<GetPaymentPageResponse<T>> GetPaymentPageById<T>(int paymentPageId, ScreenResolutionType screenResolutionType, string apiVersion)
        {
            var response = await RequestConveyor.MakeRequestAsync<GetPaymentPageResponse<T>>(_getPaymentPageRpc, () => new GetPaymentPageByIdLegacyRequest
            {
                apiVersion = apiVersion,
                pageId = paymentPageId,
                screenResolutionId = (int)screenResolutionType,
            }).ConfigureAwait(false);


            return response;
        }

        public Task<TransactionStatusWithTicketResponse> CreateTransaction(
            int paymentPageId, int paymentOptionId, TransactionSource transactionSourceType, string tranFunnelId, 
            string apiVersion)
        {
            // The request is built lazily inside the lambda, and the enum source is sent as its
            // int value.
            return RequestConveyor.MakeRequestAsync<TransactionStatusWithTicketResponse>(_createTransactionRpc, () => new CreateTransactionRequest
            {
                apiVersion = apiVersion,
                paymentPageId = paymentPageId,
                paymentOptionId = paymentOptionId,
                transactionSourceTypeId = (int)transactionSourceType,
                tranFunnelId = tranFunnelId ?? "0",
            });
        }

        public Task<TransactionStatusWithTicketResponse> UpdateTransaction(
            string transactionId, PaymentMethod paymentMethod, IDictionary<string, string> storeSpecificParams,
            bool recoveryFlow, string apiVersion, TimeSpan timeout, 
            BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            // Passes every argument through unchanged. The provider choice, the empty-id handling
            // and the timeout are all handled by the delegated API.
            return _paymentTransactionApi.UpdateTransaction(
                transactionId, paymentMethod, storeSpecificParams, recoveryFlow, apiVersion, timeout, billingPaymentMethod);
        }

        /// <summary>
        /// The id goes into transactionTicket exactly as given. UpdateTransaction, by contrast,
        /// turns an empty id into null.
        /// </summary>
        public async Task<GetTransactionStatusResponse> GetTransactionStatus(string transactionId, string apiVersion)
        {
            var response = await RequestConveyor.MakeRequestAsync<GetTransactionStatusResponse>(_getTransactionStatusRpc, () => new GetTransactionStatusRequest
            {
                apiVersion = apiVersion,
                transactionTicket = transactionId
            }).ConfigureAwait(false);

            return response;
        }
    }
}
