/*
 * Holds one purchase attempt as the state PaymentService moves along: the store's purchase, the
 * server's verify status, and the error or warning the attempt ended with. The enums give several
 * names to one value, so Success, Successful and Verified compare equal. The JSON attributes
 * decide how a payment is serialized and leave out the members derived from the purchase.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace InAppPurchases
{
    public enum VerifyStatus
    {
        None,
        Verified,
        Successful = Verified,
        Success = Verified,
        NeedRetry,
        NeedsRetry = NeedRetry,
        Retry = NeedRetry,
        Unrecoverable,
        VerifyFailed = Unrecoverable,
        Failed = Unrecoverable
    }

    public enum PaymentError
    {
        None,
        Canceled,
        PurchaseFailed,
        BuyIsNotInProcess,
        VerifyFailed,
        FulfillFailed
    }

    public enum PaymentWarning
    {
        None,
        AlreadyProvided,
        Duplicate = AlreadyProvided
    }

    public interface IPayment<TExtra>
    {
        string PaymentId { get; }
        string ProductName { get; }
        TExtra Extra { get; }
        Purchase Purchase { get; }
        PurchaseType PurchaseType { get; }
        bool IsRecovery { get; }
        VerifyStatus VerifyStatus { get; set; }
        PaymentWarning Warning { get; set; }
        PaymentError Error { get; set; }
        string ErrorDescription { get; set; }
        IDictionary<string, string> GetValidationValues();
    }

    /// <summary>One purchase of a product: what the store answered and what the server said of it.</summary>
    public class Payment<TPurchase, TExtra> : IPayment<TExtra> where TPurchase : Purchase
    {
        public string PaymentId { get; set; }
        public string ProductName { get; set; }
        public TExtra Extra { get; set; }
        public TPurchase Purchase { get; set; }
        public bool IsRecovery { get; set; }
        public VerifyStatus VerifyStatus { get; set; }
        public PaymentWarning Warning { get; set; }
        public PaymentError Error { get; set; }
        public string ErrorDescription { get; set; }

        [JsonIgnore]
        Purchase IPayment<TExtra>.Purchase => Purchase;

        /// <summary>
        /// With no purchase yet this yields default, which is Multiple, the first PurchaseType
        /// value.
        /// </summary>
        [JsonIgnore]
        public PurchaseType PurchaseType => Purchase?.PurchaseType ?? default;

        /// <summary>
        /// Deserialization goes through this constructor too: a new PaymentId is made first, and
        /// then, because it is a settable property that is not a parameter, it is replaced with the
        /// stored one.
        /// </summary>
        [JsonConstructor]
        public Payment(string productName, TExtra extra)
        {
            PaymentId = Guid.NewGuid().ToString("N");
            ProductName = productName;
            Extra = extra;
        }

        /// <summary>
        /// Returns a new dictionary filled from the purchase's values, so a caller can change it
        /// without touching the purchase. With no purchase it is empty.
        /// </summary>
        public IDictionary<string, string> GetValidationValues()
            => Purchase == null ? new Dictionary<string, string>() : new Dictionary<string, string>(Purchase.GetValues());

        public override string ToString()
            => $"Payment[{PaymentId}] {ProductName}, Purchase: {(object)Purchase ?? "(null)"}, Verify: {VerifyStatus}, Error: {Error}"
               + (string.IsNullOrEmpty(ErrorDescription) ? "" : $" ({ErrorDescription})") + (IsRecovery ? ", recovery" : "") + $", Extra: {Extra}";
    }
}
