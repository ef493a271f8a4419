/*
 * Issues lobby calls through an injected request conveyor and holds static RPC addresses for this
 * class and its subclasses. GetPaymentPage builds a string parameter map from the session, page
 * type, screen resolution and caller extras, then sends it to GetPaymentPageRpc. The four
 * payment-service addresses share one communicator. The Common and Payment addresses share a
 * main-server communicator.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using ApiCommunication.Network;
using Slots.Common.Network;
using Slots.Common.Authentication.Model;
using Slots.Common.Payments.Model;
using ApiCommunication.API.Infra.Conveyor;
using Slots.Common.DeviceInfo;
using ApiCommunication.API.Infra.Communicators;
using Slots.Common.API.Infra.Communicators;

namespace Slots.Common.API
{
    public class LobbyRawApi
    {
        protected readonly IDeviceInfo _deviceInfo;
        protected readonly IRequestConveyor _requestConveyor;

        public LobbyRawApi(IDeviceInfo deviceInfo, IRequestConveyor requestConveyor)
        {
            _deviceInfo = deviceInfo;
            _requestConveyor = requestConveyor;
        }

        public async Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(ApiSessionInfo session,
            PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType,
            IList<KeyValuePair<string, string>> additionalParams, bool withSilentReconnect = true)
        {
            // The parameters come from a factory passed to MakeRequest rather than being built up
            // front. ConfigureAwait(false) lets the continuation resume off the caller's
            // synchronization context.
            return await _requestConveyor.MakeRequest<GetPaymentPageResponse<T>>(GetPaymentPageRpc, () =>
                {
                    // Enums go out as their numeric value, so a screenResolutionType whose
                    // underlying value is 3 is sent as "3". apiVersion is fixed at "2.0".
                    var dictionary = new Dictionary<string, string>
                    {
                        { "apiVersion", "2.0" },
                        { "userId", session.userDbId.ToString() },
                        { "sessionId", session.sessionId },
                        { "paymentPageType", ((int)paymentPageType).ToString() },
                        { "screenResolutionId", ((int)screenResolutionType).ToString() },
                    };

                    // Extras are applied with the indexer, so an extra whose key matches a base
                    // entry replaces it, and among duplicate extras the last one wins. A null
                    // additionalParams throws here.
                    foreach (var param in additionalParams)
                    {
                        dictionary[param.Key] = param.Value;
                    }

                    return dictionary;
                },
                new RequestExecutionParams(withSilentReconnect)).ConfigureAwait(false);
        }

        #region Rpc

        protected static readonly RpcAddress PurchasePersonalOffer =
            new RpcAddress(new ClientApiServerCommunicator(ServerType.Offers),
                "public/personaloffer/purchase_offer.do");

        /// <summary>
        /// Static initializers run in textual order, so this communicator must stay above CommonRpc
        /// and PaymentRpc, or they would be built with null.
        /// </summary>
        private static readonly IServerCommunicator Communicator = new MainServerCommunicator();
        protected static readonly RpcAddress CommonRpc = new RpcAddress(Communicator, "Common");
        protected static readonly RpcAddress CommonRpcWithNullData = CommonRpc.WithExpectNullData();
        protected static readonly RpcAddress PaymentRpc = new RpcAddress(Communicator, "Payment");

        /// <summary>
        /// The same ordering rule applies here: this communicator must precede the four addresses
        /// built from it.
        /// </summary>
        private static readonly IServerCommunicator NewPaymentPageService =
            new ClientApiServerCommunicator(ServerType.NewPaymentPageService);

        protected static readonly RpcAddress GetPaymentPageRpc =
            new RpcAddress(NewPaymentPageService, "public/paymentservice/page/getPaymentPage.do");

        protected static readonly RpcAddress CreateTransactionRpc =
            new RpcAddress(NewPaymentPageService,
                "public/paymentservice/transaction/createTransaction.do");

        protected static readonly RpcAddress UpdateTransactionRpc =
            new RpcAddress(NewPaymentPageService,
                "public/paymentservice/transaction/updateTransaction.do");

        protected static readonly RpcAddress GetTransactionStatusRpc =
            new RpcAddress(NewPaymentPageService,
                "public/paymentservice/transaction/getTransactionStatus.do");
        #endregion
    }
}
