/*
 * Creates transactions for this payment flow through IPaymentServiceApi and, once a transaction
 * completes, copies the server's per-product reward data onto the PaymentInfo. The base class
 * receives every other dependency and calls the two overrides. CreateTransactionAsync turns the
 * API response into a CreateTransactionResult that carries either a transaction ID or an error
 * string. TransactionCompletedPostProcess reads the TransactionStatusEntity that
 * LantavexPaymentVerifier stores in PaymentExtra during verification, so verification has to run
 * before it.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using InAppPurchases;
using Slots.Common.Payments;
using Slots.Common.Payments.Abstract;
using Slots.Common.Payments.Model;

namespace Slots.Common.PaymentsV2.NPS
{
    public class CapiLantavexPaymentService : LantavexPaymentServiceBase
    {
        /// <summary>
        /// Used only by CreateTransactionAsync; every other constructor dependency is handed to the
        /// base class.
        /// </summary>
        readonly IPaymentServiceApi _paymentServiceApi;

        public CapiLantavexPaymentService(IPaymentServiceApi paymentServiceApi, IPaymentService<PaymentExtra> paymentService, IPaymentService<PaymentExtra> epaymentService, IPaymentVerifier<Purchase, PaymentExtra> paymentVerifier, IEventStreamWritersFactory esWritersFactory, ISocialService socialService, IPaymentAwaiter paymentAwaiter, IEventAggregator eventAggregator, IPaymentExtraPreparer paymentExtraPreparer, IGameSession gameSession, IBillingPaymentAwaiter billingPaymentAwaiter)
            : base(paymentService, epaymentService, paymentVerifier, esWritersFactory, socialService, paymentAwaiter, eventAggregator, paymentExtraPreparer, gameSession, billingPaymentAwaiter)
        {
            _paymentServiceApi = paymentServiceApi;
        }

        /// <summary>
        /// pageAttributeId and billingPaymentMethod are not passed to the API, and the page and
        /// option IDs are converted from long to int for the call.
        /// </summary>
        protected override async Task<CreateTransactionResult> CreateTransactionAsync(long paymentPageId, long paymentOptionId, long pageAttributeId, TransactionSource transactionSource, string tranFunnelId, BillingPaymentMethod billingPaymentMethod)
        {
            var response = await _paymentServiceApi.CreateTransaction((int)paymentPageId, (int)paymentOptionId, transactionSource, tranFunnelId);

            return ProcessCreateTransactionResponse(response);
        }

        /// <summary>
        /// Success needs a non-empty TransactionTicket and a Status that is either empty or "OK",
        /// and the ticket becomes the TransactionId; any other outcome yields a result with only
        /// Error set.
        /// </summary>
        CreateTransactionResult ProcessCreateTransactionResponse(TransactionStatusEntity response)
        {
            // response.Status == "OK" means transaction created for this payment option
            if (!string.IsNullOrEmpty(response?.TransactionTicket) && (string.IsNullOrEmpty(response.Status) || response.Status == "OK"))
                return new CreateTransactionResult { TransactionId = response.TransactionTicket };

            // The error text is picked in priority order: a null response, then the server's Error
            // field, then a non-OK Status, then a missing ticket. For example, Status "FAILED"
            // with Error null and a ticket present reports "FAILED", because a valid ticket does
            // not make up for a bad status.
            var error = response == null ? "Response is (null)" : response.Error != null ? response.Error :
                        !string.IsNullOrEmpty(response.Status) && (response.Status != "OK") ? response.Status :
                        string.IsNullOrEmpty(response.TransactionTicket) ? "transactionTicket is (null)" : "(empty)";

            return new CreateTransactionResult { Error = error };
        }

        /// <summary>
        /// Expects payment.Extra.TransactionStatusEntity to be set, as the verifier does when it
        /// stores a response; values are copied as they are, nulls included, overwriting whatever
        /// paymentInfo held before.
        /// </summary>
        protected override void TransactionCompletedPostProcess(PaymentInfo paymentInfo, IPayment<PaymentExtra> payment)
        {
            paymentInfo.XpMultiplierData = payment.Extra.TransactionStatusEntity.XpMultiplierData;
            paymentInfo.MegaBonusData = payment.Extra.TransactionStatusEntity.MegaBonusData;
            paymentInfo.ExtraPicks = payment.Extra.TransactionStatusEntity.ExtraPicks;
            paymentInfo.NewExtraPicks = payment.Extra.TransactionStatusEntity.NewExtraPicks;
            paymentInfo.DoubleCoinsGiftData = payment.Extra.TransactionStatusEntity.DoubleCoinsGiftData;
            paymentInfo.Mgap2Purchased = payment.Extra.TransactionStatusEntity.Mgap2Purchased;
            paymentInfo.TreatPointsSkuData = payment.Extra.TransactionStatusEntity.TreatPointsSkuData;
            paymentInfo.PetProgressBoostSkuData = payment.Extra.TransactionStatusEntity.PetProgressBoostSkuData;
            paymentInfo.MachineFreeSpinsSkuData = payment.Extra.TransactionStatusEntity.MachineFreeSpinsSkuData;
            paymentInfo.MaasMachineFreeSpinsSkuData = payment.Extra.TransactionStatusEntity.MaasMachineFreeSpinsSkuData;
            paymentInfo.CraftingJokerBoxSkuData = payment.Extra.TransactionStatusEntity.CraftingJokerBoxSkuData;
            paymentInfo.WheelSkuData = payment.Extra.TransactionStatusEntity.WheelSkuData;
            paymentInfo.MultipleWheelSkuData = payment.Extra.TransactionStatusEntity.MultipleWheelSkuData;
            paymentInfo.ExpressSuperBonusSkuData = payment.Extra.TransactionStatusEntity.ExpressSuperBonusSkuData;
            paymentInfo.ExternalBonusGameSkuData = payment.Extra.TransactionStatusEntity.ExternalBonusGameSkuData;
            paymentInfo.DigitDashBoosterSkuData = payment.Extra.TransactionStatusEntity.DigitDashBoosterSkuData;
            paymentInfo.PetAccessorySkuData = payment.Extra.TransactionStatusEntity.PetAccessorySkuData;
            paymentInfo.CashbackSkuData = payment.Extra.TransactionStatusEntity.CashbackSkuData;
            paymentInfo.DoubleStarsSkuData = payment.Extra.TransactionStatusEntity.DoubleStarsSkuData;
            paymentInfo.DoubleLeavesSkuData = payment.Extra.TransactionStatusEntity.DoubleLeavesSkuData;
            paymentInfo.GamePassSkuData = payment.Extra.TransactionStatusEntity.GamePassSkuData;
            paymentInfo.HasGoldenWheelReward = payment.Extra.TransactionStatusEntity.HasGoldenWheelReward;
            paymentInfo.ReelTravelersBoosterSkuData = payment.Extra.TransactionStatusEntity.ReelTravelersBoosterSkuData;
            paymentInfo.SnapsBoostersSkuData = payment.Extra.TransactionStatusEntity.SnapsBoostersSkuData;
            paymentInfo.AlbumLuckyItemSkuData = payment.Extra.TransactionStatusEntity.AlbumLuckyItemSkuData;
            paymentInfo.PrizePursuitSkuData = payment.Extra.TransactionStatusEntity.PrizePursuitSkuData;
            paymentInfo.SkuBoxSkuData = payment.Extra.TransactionStatusEntity.SkuBoxSkuData;
            paymentInfo.SkinSpinSkuData = payment.Extra.TransactionStatusEntity.SkinSpinSkuData;
            paymentInfo.PalaceStarsSkuData = payment.Extra.TransactionStatusEntity.PalaceStarsSkuData;
            paymentInfo.TokenSkuData = payment.Extra.TransactionStatusEntity.TokensSkudata;
            paymentInfo.BaseGameSkuData = payment.Extra.TransactionStatusEntity.BaseGameSkuData;
            paymentInfo.ScratchCardSkuData = payment.Extra.TransactionStatusEntity.ScratchCardSkuData;
            paymentInfo.PetLevelResetExtraTimeSkuData = payment.Extra.TransactionStatusEntity.PetLevelResetExtraTimeSkuData;
            paymentInfo.StdTilesSkuData = payment.Extra.TransactionStatusEntity.StdTilesSkuData;
            paymentInfo.CoinDozerChipsSkuData = payment.Extra.TransactionStatusEntity.CoinDozerChipsSkuData;
            paymentInfo.SlotFactoryCratesSkuData = payment.Extra.TransactionStatusEntity.SlotFactoryCratesSkuData;
            paymentInfo.GemsSkuData = payment.Extra.TransactionStatusEntity.GemsSkuData;
            // Unlike the fields above, TogaTokensSkuData falls back to the value in
            // paymentInfo.CurrencyInfo when the response has none, so a null from the server does
            // not leave it empty.
            paymentInfo.TogaTokensSkuData = payment.Extra.TransactionStatusEntity.TogaTokensSkuData ?? paymentInfo.CurrencyInfo.TogaTokensSkuData;
        }
    }
}
