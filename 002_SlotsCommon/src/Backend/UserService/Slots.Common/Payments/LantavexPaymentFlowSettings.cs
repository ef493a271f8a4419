/*
 * Forwards a request to open payment settings to the injected settings object, returning its task
 * unchanged.
 */
using System.Threading.Tasks;
using Slots.Common.Payments.Abstract;

namespace Slots.Common.Payments
{
    public class LantavexPaymentFlowSettings : ILantavexPaymentFlowSettings
    {
        private readonly IPaymentFlowSettings _paymentFlowSettings;
        public LantavexPaymentFlowSettings(IPaymentFlowSettings paymentFlowSettings)
        {
            _paymentFlowSettings = paymentFlowSettings;
        }

        /// <summary>
        /// No extra work wraps the call, so completion and faults come straight from the wrapped
        /// settings.
        /// </summary>
        public Task OpenSettingsAsync()
        {
            return _paymentFlowSettings.OpenSettingsAsync();
        }
    }
}
