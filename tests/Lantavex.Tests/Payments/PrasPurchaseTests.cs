/*
 * Tests the Pras store's purchase flow against the billing SDK's PrasSdk test hooks. Each test
 * authorizes a new PrasPurchaseService with a session token. For an unpaid answer, the test checks
 * what the generic PaymentService reports. For a paid answer, it checks that the purchase stays
 * unconsumed until Fulfill. The nested verifier, storage and factory are minimal in-memory parts
 * that PaymentService needs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using InAppPurchases;
using InAppPurchases.Pras;
using PrasBillingSdk;
using Xunit;

namespace Lantavex.Tests.Payments
{
    // A purchase goes from the payment service through the Pras store (PrasPurchaseService, PrasBillingService,
    // PrasService) and the SDK binding to the billing SDK stand-in, which answers unpaid unless the test says paid.
    [Collection("PrasSdk")]
    public class PrasPurchaseTests
    {
        /// <summary>
        /// The token is Base64 of a JSON object with sessionId and userId, followed by a "_sig"
        /// suffix.
        /// </summary>
        static string SessionToken()
            => Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"sessionId\":\"s1\",\"userId\":\"42\"}")) + "_sig";

        static async Task<PrasPurchaseService> AuthorizedStore()
        {
            // Reset clears the SDK's shared answers and consumed tokens, so one test's state does
            // not reach the next.
            PrasSdk.Reset();
            var store = new PrasPurchaseService(new Activity(), new global::Pras.Config("SANDBOX"));
            await store.AuthorizeAsync(SessionToken());
            return store;
        }

        [Fact]
        public async Task UnpaidPurchaseIsShownAsFailed()
        {
            var store = await AuthorizedStore();
            var payments = new PaymentService<PrasPurchase, object>(store, new ServerCheck(), new Storage(), new Factory());

            // With no paid answer set, Buy ends with no purchase and the error BuyIsNotInProcess.
            var payment = await payments.Buy("coins_100", new object());

            Assert.Null(payment.Purchase);
            Assert.Equal(PaymentError.BuyIsNotInProcess, payment.Error);
            // Called directly, the billing service signals the unpaid answer as a
            // PurchaseCanceledException.
            await Assert.ThrowsAsync<PurchaseCanceledException>(() => store.GetCurrentBillingService().PurchaseProduct("coins_100"));
        }

        [Fact]
        public async Task PaidPurchaseIsHandedOutAndConsumedOnlyOnFulfill()
        {
            var store = await AuthorizedStore();
            // The paid answer is set after authorization and before the purchase, and applies only
            // to coins_100.
            PrasSdk.AnswerPaid("coins_100");

            var bought = await store.GetCurrentBillingService().PurchaseProduct("coins_100", "payload");

            Assert.Equal("coins_100", bought.ProductId);
            Assert.True(await store.IsUnfulfilled("coins_100"));
            var purchase = Assert.Single(await store.GetPurchases());
            // Buying and listing purchases consume nothing; only Fulfill consumes the purchase
            // token.
            Assert.Empty(PrasSdk.ConsumedTokens);
            Assert.True(await store.Fulfill(purchase));
            Assert.Contains(bought.PurchaseToken, PrasSdk.ConsumedTokens);
            Assert.False(await store.IsUnfulfilled("coins_100"));
        }

        // The server's purchase check is not reached here: a payment stays unverified.
        class ServerCheck : IPaymentVerifier<PrasPurchase, object>
        {
            /// <summary>
            /// Setting NeedRetry leaves every payment unverified.
            /// </summary>
            public Task Verify(Payment<PrasPurchase, object> payment) { payment.VerifyStatus = VerifyStatus.NeedRetry; return Task.CompletedTask; }
        }

        class Storage : IPaymentStorage<PrasPurchase, object>
        {
            readonly List<Payment<PrasPurchase, object>> _all = new List<Payment<PrasPurchase, object>>();
            public void Add(Payment<PrasPurchase, object> p) => _all.Add(p);
            /// <summary>
            /// Update also adds a payment it has not seen, and Contains keeps the same instance
            /// from being added twice.
            /// </summary>
            public void Update(Payment<PrasPurchase, object> p) { if (!_all.Contains(p)) _all.Add(p); }
            public void Remove(Payment<PrasPurchase, object> p) => _all.Remove(p);
            public Payment<PrasPurchase, object>[] GetAll() => _all.ToArray();
        }

        class Factory : IPaymentFactory<PrasPurchase, object>
        {
            public Payment<PrasPurchase, object> Create(string productName, object extra) => new Payment<PrasPurchase, object>(productName, extra);
            /// <summary>
            /// This overload wraps a purchase already found at the store, with a new object as its
            /// extra.
            /// </summary>
            public Payment<PrasPurchase, object> Create(string productName, PrasPurchase purchase) => new Payment<PrasPurchase, object>(productName, new object()) { Purchase = purchase };
        }
    }
}
