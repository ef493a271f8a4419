/*
 * Fetches a payment page from the deposit-box server and parses its SKU data as a caller-chosen
 * type T before handing it back.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Abstract;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.Utils;

namespace Slots.Common.API
{
    public class DepositBoxPaymentsApi : ApiBaseWithSessionCheck, IDepositBoxPaymentsApi
    {
        private readonly RpcAddress _getPaymentPageRpc;

        public DepositBoxPaymentsApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.DepositBox))
        {
            // The GET address is created once and marked WithExpectNullData.
            _getPaymentPageRpc = CreateAddressGet("public/payment/page").WithExpectNullData();
        }

        /// <summary>
        /// Both enums are sent as their integer values. After the response arrives,
        /// ParseSkuData&lt;T&gt; runs on its PaymentPage, so the call is awaited here instead of
        /// being returned directly as in the other APIs.
        /// </summary>
        public async Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType, string apiVersion)
        {
            var result = await RequestConveyor.MakeRequestAsync<GetPaymentPageResponse<T>>(_getPaymentPageRpc,
               () => new GetPaymentPageRequest
               {
                   apiVersion = apiVersion,
                   paymentPageType = (int)paymentPageType,
                   screenResolutionId = (int)screenResolutionType
               }).ConfigureAwait(false);

            result.PaymentPage.ParseSkuData<T>();
            return result;
        }
    }
}
