/*
 * Parses a purchase record from JSON into read-only fields, keeping the raw JSON and the separate
 * signature alongside them. The nested DTO mirrors the JSON keys and serves only as the
 * deserialization target. Its values are copied once into the readonly fields of the outer object.
 */
using System;
using Newtonsoft.Json;

namespace InAppPurchases.Pras.Model
{
    public class PurchaseProduct
    {
        public class PurchaseDto
        {
            public string orderId;
            public string packageName;
            public string productId;
            public long purchaseTime;
            public string purchaseToken;
            public int purchaseState;
            public string developerPayload;
            public bool acknowledged;
        }

        public readonly string PackageName;
        public readonly string OrderId;
        public readonly string ProductId;
        public readonly string DeveloperPayload;
        public readonly long PurchaseTime;
        public readonly int PurchaseState;
        public readonly string PurchaseToken;
        public readonly string Signature;
        public readonly bool Acknowledged;

        /// <summary>
        /// Raw JSON as received; PrasPurchaseService.Fulfill rebuilds a PurchaseProduct from this
        /// text together with Signature.
        /// </summary>
        public readonly string PurchaseData;
        public readonly SkuType SkuType;

        public PurchaseProduct(string jsonPurchase, string signature, SkuType skuType = SkuType.Inapp)
        {
            PurchaseData = jsonPurchase;
            var o = JsonConvert.DeserializeObject<PurchaseDto>(jsonPurchase);
            // Input that deserializes to null, such as the JSON literal null, is rejected. Keys
            // missing from the JSON leave their fields null, 0 or false.
            if (o == null)
                throw new ArgumentException("String doesn't contain valid json.", nameof(jsonPurchase));
            
            OrderId = o.orderId;
            PackageName = o.packageName;
            ProductId = o.productId;
            PurchaseTime = o.purchaseTime;
            PurchaseToken = o.purchaseToken;
            PurchaseState = o.purchaseState;
            DeveloperPayload = o.developerPayload;
            Acknowledged = o.acknowledged;
            Signature = signature;
            SkuType = skuType;
        }

        public override string ToString()
        {
            return string.Format("Purchase: {0}", (object) PurchaseData);
        }
    }
}
