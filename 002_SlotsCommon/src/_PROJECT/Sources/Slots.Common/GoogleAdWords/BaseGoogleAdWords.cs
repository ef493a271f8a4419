/*
 * Base for conversion reporters: Initialize reads two dynamic-config keys, and sale and
 * restored-purchase events become ReportPurchase calls that subclasses implement along with
 * ReportInstall. Initialize must run before IsNeedPaymentEvent and ConversionId hold config
 * values; the two label properties are left for subclasses to set.
 */
using Slots.Common.Config;
using Slots.Common.Events;

namespace Slots.Common.GoogleAdWords
{
    public abstract class BaseGoogleAdWords : IGoogleAdWords,
        IListener<SaleEvent>, IListener<PurchaseRestoredEvent>
    {
        public const string ANDROID_SDK_VERSION = "2.2.1";

        private readonly DynamicConfig _dynamicConfig;

        public string ConversionId { get; protected set; }
        public string PurchaseConversationLabel { get; protected set; }
        public string InstallConversationLabel { get; protected set; }

        public bool IsNeedPaymentEvent { get; protected set; }

        protected BaseGoogleAdWords(DynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        public virtual void Initialize()
        {
            // Only the exact string "1" enables payment events; any other value leaves the flag
            // false.
            IsNeedPaymentEvent = _dynamicConfig.GetValue<string>("other:fire_adwords_payment_conversion") == "1";
            ConversionId = _dynamicConfig.GetValue<string>("other:adwords_conversionID");
        }

        public abstract void ReportInstall();

        public void Handle(SaleEvent e)
        {
            // Sales whose payment info has no currency info are not reported at all.
            if (e.PaymentInfo.CurrencyInfo != null)
            {
                ReportPurchase(e.PaymentInfo.CurrencyInfo.cost);
            }
        }

        public void Handle(PurchaseRestoredEvent e)
        {
            ReportPurchase(e.Cost.cost);
        }

        public abstract void ReportPurchase(double cost);
    }
}
