using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace InAppPurchases.EPayments
{
    /// <summary>Settings of the e-payments store (the Pras billing SDK).</summary>
    public interface IEpaymentsSettings
    {
        /// <summary>Locale the store shows its pages in (like 'en-US'), null for the device's.</summary>
        string Locale { get; }
    }

    public class EpaymentsSettings : IEpaymentsSettings
    {
        public static readonly EpaymentsSettings Default = new EpaymentsSettings();

        public string Locale { get; set; }
    }

    /// <summary>The extra of a payment made in the e-payments store: the app's transaction it belongs to.</summary>
    public interface IEPaymentsPurchaseExtra
    {
        string AppTransactionId { get; set; }
    }

    /// <summary>An e-payments store: a purchase service that needs the user's session token first.</summary>
    public interface IEPaymentsPurchaseService<TPurchase> : IPurchaseService<TPurchase> where TPurchase : EPaymentsPurchase
    {
        string AuthenticationToken { get; }
        Task AuthorizeAsync(string authenticationToken);
        Task OpenPaymentSettings();
        Task<Product[]> GetProductsInfo(IList<string> productNames);
    }

    /// <summary>A purchase of the e-payments store: its signed data, checked by the server.</summary>
    public class EPaymentsPurchase : Purchase
    {
        public const string SignedDataKey = "signedData";
        public const string SignatureKey = "signature";

        public string PurchaseData;
        public string PurchaseSignature;
        public SkuType SkuType;

        public override PurchaseType PurchaseType => PurchaseType.Multiple;

        public override bool IsValid => !string.IsNullOrEmpty(PurchaseData);

        public override string[] GetUniqueKeys() => new[] { PurchaseData ?? string.Empty };

        public override IDictionary<string, string> GetValues() => new Dictionary<string, string>
        {
            { SignedDataKey, PurchaseData },
            { SignatureKey, PurchaseSignature }
        };
    }

    /// <summary>The store could not open its payment settings.</summary>
    public class EPaymentsSettingsRequestException : Exception
    {
        public readonly int ResponseCode;

        public EPaymentsSettingsRequestException(int responseCode)
            : base($"Payment settings request failed with code {responseCode}.")
        {
            ResponseCode = responseCode;
        }
    }
}
