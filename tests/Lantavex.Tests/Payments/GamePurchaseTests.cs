using System.Linq;
using System.Threading;
using Autofac;
using InAppPurchases.Pras;
using PrasBillingSdk;
using Slots.Common.PaymentsV2;
using PaymentsFacadeSwitcher = Slots.Common.Payments.PaymentsFacadeSwitcher;
using Xunit;

namespace Lantavex.Tests.Payments
{
    // A purchase of the running game goes from its payment facade (PaymentsFacadeSwitcher's active service, as
    // SelectPaymentsModule registers it) through the payment service, the Select purchase decorator and the Pras
    // store (authorized with the user service's token) to the billing SDK stand-in, which answers unpaid: the store
    // hands out no purchase, and the game gets a failed purchase back.
    [Collection("PrasSdk")]
    public class GamePurchaseTests
    {
        [Fact]
        public void PurchaseOfTheGameComesBackUnpaid()
        {
            using var server = RunningGame.StartServers();
            PrasSdk.Reset();

            RunningGame.WhileResumed(container =>
            {
                var payments = container.Resolve<PaymentsFacadeSwitcher>().GetActiveService();
                var purchased = false;
                payments.Purchased += () => purchased = true;

                var store = container.Resolve<PrasPurchaseService>();
                string requested = null;
                store.PurchaseRequested += product => requested = product;

                var result = payments.Buy(new PaymentInfo
                {
                    ProductType = ProductType.Coins,
                    ProductName = "coins_100",
                    TransactionId = 1001,
                    UserDbId = 42
                }, "funnel-1").GetAwaiter().GetResult();

                Assert.NotEqual(Slots.Common.Payments.PaymentStatusV2.Completed, result.Status);
                Assert.NotEqual(PaymentError.None, result.Error);
                Assert.False(purchased);
                Assert.Equal("coins_100", requested);
                Assert.True(store.CanMakePayments);
            });
        }

        // Only the test's own call makes the billing stand-in answer paid: the store's purchase flow (SelectPaymentsModule
        // joins PurchaseRequested to it) buys the product, and the paid purchase comes to the game's payment service as
        // restored, kept for the server's check (the servers' stand-in completes no store receipt: it stays unconsumed).
        [Fact]
        public void PaidPurchaseOfTheGameIsBoughtAtTheStoreAndHandedToTheGame()
        {
            using var server = RunningGame.StartServers();
            PrasSdk.Reset();
            PrasSdk.AnswerPaid("coins_100");

            RunningGame.WhileResumed(container =>
            {
                var payments = container.Resolve<PaymentsFacadeSwitcher>().GetActiveService();
                var kept = container.Resolve<InAppPurchases.IPaymentStorage<PrasPurchase, Slots.Common.PaymentsV2.NPS.PaymentExtra>>();

                var result = payments.Buy(new PaymentInfo
                {
                    ProductType = ProductType.Coins,
                    ProductName = "coins_100",
                    TransactionId = 1002,
                    UserDbId = 42
                }, "funnel-2").GetAwaiter().GetResult();

                Assert.NotEqual(Slots.Common.Payments.PaymentStatusV2.Completed, result.Status);
                Assert.True(SpinWait.SpinUntil(() => kept.GetAll().Any(p => p.ProductName == "coins_100" && p.Purchase != null), 20000));
                Assert.Empty(PrasSdk.ConsumedTokens);
            });
        }
    }
}
