/*
 * Client that fetches a payment page from the deposit box service and post-processes it before
 * returning it. The request carries the API version and the page and resolution enums as integers,
 * alongside the session fields. The page's SKU data is parsed in place on the response object.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.Utils;

namespace Slots.Common.Payments
{
	public class DepositBoxPaymentsApi : AuthenticatedApi, IDepositBoxPaymentsApi
	{
		private readonly RpcAddress _getPaymentPageRpc;
		
		public DepositBoxPaymentsApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(gameSession, requestConveyor, new BaseServerCommunicator(ServerType.DepositBox))
		{
			_getPaymentPageRpc = CreateAddressGet("public/payment/page").WithExpectNullData();
		}

		public async Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType, string apiVersion)
		{
			var paymentPageData = await RequestConveyor.MakeRequestAsync<GetPaymentPageResponse<T>>(_getPaymentPageRpc, 
				() => CreateAuthenticatedRequest<GetPaymentPageRequest>(request =>
				{
					request.apiVersion = apiVersion;
					request.paymentPageType = (int) paymentPageType;
					request.screenResolutionId = (int) screenResolutionType;
				})).ConfigureAwait(false);
			
			// Runs on the fetched instance before it is returned, so callers receive the page
			// after ParseSkuData has already run on it.
			paymentPageData.PaymentPage.ParseSkuData();
			
			return paymentPageData;
		}
	}
}
