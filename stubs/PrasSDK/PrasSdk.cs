// Stand-in for the Pras billing SDK: the Java library com.telrania.pras.sdk that the binding Com.Telrania.Pras.Sdk
// (003_AndroidPrasSDKBindings) calls through JNI. There is no billing here: it answers as the SDK answers when
// nothing is paid - a purchase comes back cancelled by the user, there are no approved transactions, no update.
// Only a test's own call (PrasSdk.AnswerPaid) makes it answer a purchase of a product as paid.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.OS;
using Java.Interop;
using Newtonsoft.Json;

namespace PrasBillingSdk
{
    public static class PrasSdk
    {
        // The SDK's response codes (RESPONSE_CODE of the answer bundle).
        public const int Ok = 0, UserCancelled = 1, ItemUnavailable = 4, ItemNotOwned = 8;

        private static readonly ConcurrentDictionary<string, bool> PaidSkus = new ConcurrentDictionary<string, bool>();
        private static readonly ConcurrentDictionary<string, string> Approved = new ConcurrentDictionary<string, string>();
        private static readonly ConcurrentQueue<string> Consumed = new ConcurrentQueue<string>();
        private static int _orders;

        /// <summary>For tests only: the next purchases of this product are answered as paid.</summary>
        public static void AnswerPaid(string sku) => PaidSkus[sku] = true;

        /// <summary>For tests only: back to answering every purchase unpaid, with no transactions.</summary>
        public static void Reset()
        {
            PaidSkus.Clear();
            Approved.Clear();
            while (Consumed.TryDequeue(out _)) { }
        }

        /// <summary>Purchase tokens the app has consumed.</summary>
        public static IReadOnlyCollection<string> ConsumedTokens => Consumed.ToArray();

        [ModuleInitializer]
        internal static void Register() => JavaSide.RegisterClass("com/telrania/pras/sdk/PrasSDK", InvokeStatic);

        // static create(Context, Bundle signInInfo, String stage, String packageName, String advertisingId, handler) and its alias a(...)
        private static object InvokeStatic(string name, string signature, object[] args)
        {
            if (name != "create" && name != "a")
                return null;
            var sdk = new Sdk((string)args[3]);
            if (signature.Contains("CreateHandlerV2"))
                JavaSide.CallManaged(args[5], "onCreate", "(Lcom/telrania/pras/sdk/IPrasSDK;)V", sdk);
            else
                JavaSide.CallManaged(args[5], "onCreate", "(Ljava/lang/Error;Lcom/telrania/pras/sdk/IPrasSDK;)V", null, sdk);
            return null;
        }

        // An SDK instance (com.telrania.pras.sdk.IPrasSDK): every call answers its handler with a bundle.
        private sealed class Sdk : JavaSide.JavaObject
        {
            private readonly string _packageName;

            public Sdk(string packageName) : base("com/telrania/pras/sdk/IPrasSDK")
            {
                _packageName = packageName;
            }

            public override object Invoke(string name, string signature, object[] args)
            {
                var handler = args.First(a => a is Java.Lang.Object && !(a is Bundle) && !(a is Java.Util.ArrayList));
                var answer = new Bundle();
                switch (name)
                {
                    case "startPurchase":
                        StartPurchase((string)args[0], (string)args[1], answer);
                        break;
                    case "consumePurchase":
                        var owned = Approved.TryRemove((string)args[0], out _);
                        if (owned) Consumed.Enqueue((string)args[0]);
                        answer.PutInt("RESPONSE_CODE", owned ? Ok : ItemNotOwned);
                        break;
                    case "getApprovedUnacknowledgedTransactions":
                        var type = args.Length > 1 ? args[1] as string : null;
                        var datas = type == null || type == "INAPP" ? Approved.Values.ToList() : new List<string>();
                        answer.PutInt("RESPONSE_CODE", Ok);
                        answer.PutStringArrayList("INAPP_PURCHASE_ITEM_LIST", datas.Select(d => JsonConvert.DeserializeObject<PurchaseData>(d).productId).ToList());
                        answer.PutStringArrayList("INAPP_PURCHASE_DATA_LIST", datas);
                        answer.PutStringArrayList("INAPP_DATA_SIGNATURE_LIST", datas.Select(_ => string.Empty).ToList());
                        break;
                    case "getProductDetails":
                        // No price list here: a product is listed by its SKU only.
                        var skus = ((System.Collections.IEnumerable)args[0]).Cast<object>().Select(o => o.ToString());
                        answer.PutInt("RESPONSE_CODE", Ok);
                        answer.PutStringArrayList("DETAILS_LIST", skus.Select(s => JsonConvert.SerializeObject(new { productId = s, type = "INAPP", title = s, description = s })).ToList());
                        break;
                    case "checkAppUpdate":
                        answer.PutInt("RESPONSE_CODE", Ok);
                        answer.PutBoolean("UPDATE_AVAILABLE", false);
                        break;
                    case "preloadUpdate":
                    case "performUpdate":
                        answer.PutInt("RESPONSE_CODE", ItemUnavailable);
                        break;
                    default: // openPaymentSettings: shown and closed at once
                        answer.PutInt("RESPONSE_CODE", Ok);
                        break;
                }

                JavaSide.CallManaged(handler, "onResponse", "(Landroid/os/Bundle;)V", answer);
                return null;
            }

            private void StartPurchase(string sku, string developerPayload, Bundle answer)
            {
                if (!PaidSkus.ContainsKey(sku))
                {
                    answer.PutInt("RESPONSE_CODE", UserCancelled);
                    return;
                }

                var data = JsonConvert.SerializeObject(new PurchaseData
                {
                    orderId = "PRAS." + System.Threading.Interlocked.Increment(ref _orders),
                    packageName = _packageName,
                    productId = sku,
                    purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    purchaseToken = Guid.NewGuid().ToString("N"),
                    developerPayload = developerPayload
                });
                Approved[JsonConvert.DeserializeObject<PurchaseData>(data).purchaseToken] = data;
                answer.PutInt("RESPONSE_CODE", Ok);
                answer.PutString("INAPP_PURCHASE_DATA", data);
                answer.PutString("INAPP_DATA_SIGNATURE", string.Empty);
            }
        }

        private sealed class PurchaseData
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
    }
}
