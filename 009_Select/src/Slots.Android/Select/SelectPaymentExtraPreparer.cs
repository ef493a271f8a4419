/*
 * Fetches a session auth token from the payment service API and stores it on the payment extra. An
 * AppException during the fetch is logged as a warning and the payment extra is left unchanged.
 */
using System;
using System.Threading.Tasks;
using Core;
using Slots.Common.API;
using Slots.Common.PaymentsV2.NPS;
using XLog;
namespace Slots.Android.Select.Payments
{
    public class SelectPaymentExtraPreparer : IPaymentExtraPreparer
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("SelectPaymentExtraPreparer");
        private readonly IPaymentServiceApi _api;

        public SelectPaymentExtraPreparer(IPaymentServiceApi api)
        {
            _api = api;
        }

        public async Task PrepareAsync(PaymentExtra extra, Slots.Common.PaymentsV2.PaymentInfo paymentInfo)
        {
            try
            {
                var sessionTokenReply = await _api.GetSessionToken();
                extra.AuthToken = sessionTokenReply.authToken;
            }
            catch (AppException ex)
            {
                // Only AppException is caught here, so any other exception from GetSessionToken
                // still reaches the caller. AuthToken keeps whatever value it had before.
                Logger.Warn("Failed to get session auth token", ex);
            }
        }
    }
}
