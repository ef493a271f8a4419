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
    }
}
