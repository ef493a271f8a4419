/*
 * Handles the legacy payments flow: it fetches payment pages, and it creates, updates and queries
 * transactions. The page methods pass straight to _paymentsApi with a fixed API version, and the
 * generic overloads also run grouped-sku parsing on the returned page. The transaction methods
 * hand the pending API task, unawaited, to the base-class helpers, which turn API errors into an
 * error entity. For a status query, the base helper then calls FillRewardsInfo here, which maps
 * the bundle details onto the entity's typed per-sku fields. Bundle conversion and grouped lookups
 * share _skuIdProvider, and parsed sku data comes from _groupedSkuDataParsingService.
 */
using ApiCommunication.Exceptions;
using Newtonsoft.Json;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Payments.GroupedSku.Parsing;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;
using BillingPaymentMethod = Slots.Common.Payments.Model.BillingPaymentMethod;
using Slots.Common.RewardsCommon.SkuModel;
using Slots.Common.Utils;
using Slots.Common.DeviceInfo;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Slots.Common.API.Model.ScratchService.DTO;

namespace Slots.Common.Payments
{
    public class PaymentServiceApiController : PaymentServiceApiControllerBase, IPaymentServiceApi, ITransactionService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PaymentServiceApiController");

        /// <summary>
        /// Each kind of call sends one of these version strings with its request.
        /// </summary>
        private const string GetPaymentPageApiVersion = "3.0";

        private const string CreateTransactionApiVersion = "3.0";

        private const string UpdateTransactionApiVersion = "2.0";

        /// <summary>
        /// UpdateTransaction sends this version only for PaymentMethod.AmazonAppStore; every other
        /// payment method sends UpdateTransactionApiVersion.
        /// </summary>
        private const string AmazonUpdateTransactionApiVersion = "2.1";

        private const string GetTransactionStatusApiVersion = "3.0";

        /// <summary>
        /// Turns a sku's raw AdditionalData into grouped-sku models, both on payment pages and
        /// inside reward bundles.
        /// </summary>
        private readonly GroupedSkuDataParsingService _groupedSkuDataParsingService;
        /// <summary>
        /// Maps grouped sku ids to sets of sku ids, and is passed to every bundle conversion
        /// helper.
        /// </summary>
        private readonly IGroupSkuIdProvider _skuIdProvider;
        private readonly PaymentsApi _paymentsApi;
        private readonly IUserServiceApi _userServiceApi;

        public PaymentServiceApiController(GroupedSkuDataParsingService groupedSkuDataParsingService,
            IGroupSkuIdProvider skuIdProvider,
            PaymentsApi paymentsApi,
            IUserServiceApi userServiceApi)
        {
            _groupedSkuDataParsingService = groupedSkuDataParsingService;
            _skuIdProvider = skuIdProvider;
            _paymentsApi = paymentsApi;
            _userServiceApi = userServiceApi;
        }

        public Task<GetPaymentPageResponse> GetPaymentPage(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType)
        {
            // This non-generic overload returns the response as received, with no grouped-sku
            // parsing.
            return _paymentsApi.GetPaymentPage(paymentPageType, screenResolutionType, GetPaymentPageApiVersion);
        }

        [System.Obsolete]
        public async Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType, ScreenResolutionType screenResolutionType)
        {
            var response = await _paymentsApi.GetPaymentPage<T>(paymentPageType, screenResolutionType, GetPaymentPageApiVersion);
            // Grouped-sku parsing runs on the page after the await, so callers get the page only
            // once parsing is done.
            response.PaymentPage.ParseSkuDataWithGroupedSku(_groupedSkuDataParsingService);
            return response;
        }

        [System.Obsolete]
        public async Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(int paymentPageType, ScreenResolutionType screenResolutionType)
        {
            var response = await _paymentsApi.GetPaymentPage<T>(paymentPageType, screenResolutionType, GetPaymentPageApiVersion);
            response.PaymentPage.ParseSkuDataWithGroupedSku(_groupedSkuDataParsingService);
            return response;
        }

        [System.Obsolete]
        public async Task<GetPaymentPageResponse<T>> GetPaymentPageById<T>(int paymentPageId, ScreenResolutionType screenResolutionType)
        {
            // Fetches the page by its id rather than its type, with the same post-processing as
            // the overloads above.
            var response = await _paymentsApi.GetPaymentPageById<T>(paymentPageId, screenResolutionType, GetPaymentPageApiVersion);
            response.PaymentPage.ParseSkuDataWithGroupedSku(_groupedSkuDataParsingService);
            return response;
        }

        public async Task<TransactionStatusEntity> GetTransactionStatus(string transactionId)
        {
            // The task is passed unawaited so the base helper can await it inside its error
            // filter; on success the helper calls FillRewardsInfo below.
            return await FillStatusEntityWithGeTransactionStatus(_paymentsApi.GetTransactionStatus(transactionId, GetTransactionStatusApiVersion));
        }

        public async Task<TransactionStatusEntity> CreateTransaction(int paymentPageId, int paymentOptionId, TransactionSource transactionSourceType, string tranFunnelId)
        {
            // This result carries only Status and TransactionTicket; reward fields are filled only
            // by status queries.
            return await FillStatusEntityWithStatusAndTicket(_paymentsApi.CreateTransaction(paymentPageId, paymentOptionId, transactionSourceType, tranFunnelId, CreateTransactionApiVersion));
        }

        public virtual async Task<TransactionStatusEntity> UpdateTransaction(string transactionId, PaymentMethod paymentMethod, System.Collections.Generic.IDictionary<string, string> storeSpecificParams, bool recoveryFlow, System.TimeSpan timeout,
            BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            // The API version is chosen per call from the payment method, and the timeout and
            // billing method are forwarded unchanged.
            return await FillStatusEntityWithStatusAndTicket(_paymentsApi.UpdateTransaction(transactionId, paymentMethod, storeSpecificParams, recoveryFlow,
                paymentMethod == PaymentMethod.AmazonAppStore ? AmazonUpdateTransactionApiVersion : UpdateTransactionApiVersion, timeout, billingPaymentMethod));
        }

        public Task<SessionTokenResponse> GetSessionToken()
        {
            // Delegates to the user service and plays no part in building transaction entities.
            return _userServiceApi.GetSessionToken();
        }

        protected override void FillRewardsInfo(TransactionStatusEntity transactionStatusEntity, GetTransactionStatusResponse response)
        {
            // Logs the raw bundle details as JSON first, and RewardBundles is assigned before the
            // parsing loop rewrites any AdditionalData.
            Log.Info(JsonConvert.SerializeObject(response.TransactionInfo.TransactionDetails.BundleDetails));
            transactionStatusEntity.RewardBundles = response.TransactionInfo.TransactionDetails.BundleDetails.CloneBundleItems(_skuIdProvider);

            // For each bundle whose sku parses as grouped-sku data, AdditionalData is replaced by
            // the parsed object; entries where TryParse fails keep their raw value.
            foreach (var bundelItem in response.TransactionInfo.TransactionDetails.BundleDetails.ToBundleItems(_skuIdProvider))
            {
                if (bundelItem.Key.TryParseSkuDataWithGroupedSku(bundelItem.Value.AdditionalData, _groupedSkuDataParsingService, out var parsedSkuData))
                {
                    bundelItem.Value.AdditionalData = parsedSkuData;
                }
            }

            // Each typed field below is null when its sku is missing or its AdditionalData is not
            // of the requested type.
            transactionStatusEntity.XpMultiplierData =
                GetSkuData<XpMultiplierSkuData>(response, SkuId.XpMultiplier);
            transactionStatusEntity.MegaBonusData =
                GetSkuData<MegaBonusSkuData>(response, SkuId.MegaBonus);
            transactionStatusEntity.ExtraPicks =
                GetSkuData<ExtraPicksSkuData>(response, SkuId.ExtraPicks);
            transactionStatusEntity.NewExtraPicks =
                GetSkuData<NewExtraPicksSkuData>(response, SkuId.NewExtraPicks);
            // When DoubleCoinsGiftMultiplier yields no BonusMultiplierSkuData, the DoubleCoinsGift
            // entry is converted to that type instead.
            transactionStatusEntity.DoubleCoinsGiftData =
                GetSkuData<BonusMultiplierSkuData>(response, SkuId.DoubleCoinsGiftMultiplier) ??
                GetSkuData<DoubleCoinsGiftSkuData>(response, SkuId.DoubleCoinsGift).ToBonusMultiplierSkuData();
            // True only when an EnableMgap2 bundle exists and its AdditionalData is non-null,
            // because any non-null value passes the cast to object; a bundle with null data gives
            // false.
            transactionStatusEntity.Mgap2Purchased = GetSkuData<object>(response, SkuId.EnableMgap2) != null;

            transactionStatusEntity.TreatPointsSkuData = GetSkuData<TreatPointsSkuData>(response, SkuId.TreatPoints);
            transactionStatusEntity.PetProgressBoostSkuData = GetSkuData<PetProgressBoostSkuData>(response, SkuId.PetProgressBoost);

            transactionStatusEntity.MachineFreeSpinsSkuData = GetSkuData<MachineFreeSpinsSkuData>(response, SkuId.MachineFreeSpins);
            // Searches every sku id in the MassFreeSpins group rather than one fixed sku.
            transactionStatusEntity.MaasMachineFreeSpinsSkuData = GetGroupedSkuData<MaasMachineFeatureSkuData>(response, GroupedSkuId.MassFreeSpins);

            transactionStatusEntity.CraftingJokerBoxSkuData = GetSkuData<CraftingJokerBoxSkuData>(response, SkuId.CraftingJokerBox);

            transactionStatusEntity.WheelSkuData = GetSkuData<WheelSkuData>(response, SkuId.Wheel);
            transactionStatusEntity.MultipleWheelSkuData = GetSkuData<MultipleWheelSkuData>(response, SkuId.MultipleWheels);

            transactionStatusEntity.ExpressSuperBonusSkuData = GetSkuData<ExpressSuperBonusSkuData>(response, SkuId.ExpressSuperBonus);
            transactionStatusEntity.ExternalBonusGameSkuData = GetSkuData<ExternalBonusGameSkuData>(response, SkuId.ExternalBonusGame);
            transactionStatusEntity.DigitDashBoosterSkuData = GetSkuData<DigitDashBoosterSkuData>(response, SkuId.DigitDashBooster);

            transactionStatusEntity.PetAccessorySkuData = GetSkuData<PetAccessorySkuData>(response, SkuId.PetAccessory);

            transactionStatusEntity.CashbackSkuData = GetSkuData<CashbackSkuData>(response, SkuId.Cashback);

            // Several skus share BonusMultiplierSkuData or AmountSkuData, so only the sku id
            // passed tells these fields apart.
            transactionStatusEntity.DoubleStarsSkuData = GetSkuData<BonusMultiplierSkuData>(response, SkuId.DoubleGoldies);
            transactionStatusEntity.DoubleLeavesSkuData = GetSkuData<BonusMultiplierSkuData>(response, SkuId.DoubleLeavesBonus);

            transactionStatusEntity.SnapsBoostersSkuData = GetSkuData<AmountSkuData>(response, SkuId.SnapsBoosters);

            transactionStatusEntity.GamePassSkuData = GetSkuData<GamePassSkuData>(response, SkuId.GamePassActivation);

            // Checks only whether the key is present, so no AdditionalData is needed;
            // ToString("d") formats the enum as its decimal integer, the same form that
            // GetGroupedSkuData parses back from the keys.
            transactionStatusEntity.HasGoldenWheelReward = response.TransactionInfo.TransactionDetails.BundleDetails.ContainsKey(SkuId.GoldenWheelSpin.ToString("d"));

            transactionStatusEntity.ReelTravelersBoosterSkuData = GetSkuData<ReelTravelersBoosterSkuData>(response, SkuId.ReelTravelersBooster);

            transactionStatusEntity.AlbumLuckyItemSkuData = GetSkuData<AlbumLuckyItemSkuReward>(response, SkuId.AlbumLuckyItem);

            transactionStatusEntity.PrizePursuitSkuData = GetSkuData<PrizePursuitSkuReward>(response, SkuId.PrizePursuit);

            transactionStatusEntity.SkuBoxSkuData = GetSkuData<SkuBoxSkuData>(response, SkuId.SkuBox);

            transactionStatusEntity.SkinSpinSkuData = GetSkuData<SkinSpinSkuData>(response, SkuId.SkinSpin);

            transactionStatusEntity.PalaceStarsSkuData = GetSkuData<AmountSkuData>(response, SkuId.PalaceGoldies);

            transactionStatusEntity.TokensSkudata = GetSkuData<AmountSkuData>(response, SkuId.Tokens);
            transactionStatusEntity.TipJarCoinsSkuData = GetSkuData<AmountSkuData>(response, SkuId.TipJarCoins);

            transactionStatusEntity.BaseGameSkuData = GetSkuData<BaseGameSkuData>(response, SkuId.BaseGameSku);

            transactionStatusEntity.ScratchCardSkuData = GetSkuData<ScratchCardSkuData>(response, SkuId.ScratchCard);

            transactionStatusEntity.PetLevelResetExtraTimeSkuData = GetSkuData<PetLevelResetExtraTimeSkuData>(response, SkuId.PetLevelResetExtraTime);

            transactionStatusEntity.StdTilesSkuData = GetSkuData<AmountSkuData>(response, SkuId.StdTiles);

            transactionStatusEntity.CoinDozerChipsSkuData = GetSkuData<AmountSkuData>(response, SkuId.CoinDozerChips);

            transactionStatusEntity.SlotFactoryCratesSkuData = GetSkuData<AmountSkuData>(response, SkuId.SlotFactoryCrates);

            transactionStatusEntity.GemsSkuData = GetSkuData<AmountSkuData>(response, SkuId.Gems);

            transactionStatusEntity.TogaTokensSkuData = GetSkuData<AmountSkuData>(response, SkuId.TogaTokens);
        }

        /// <summary>
        /// Returns the AdditionalData of the first bundle whose sku id belongs to the group, cast
        /// to T, or null when none matches or the cast fails.
        /// </summary>
        private T GetGroupedSkuData<T>(GetTransactionStatusResponse response, GroupedSkuId groupedSkuId)
            where T : class
        {
            var skuIds = _skuIdProvider.GetSkuIdSetForGroup(groupedSkuId);
            // Every bundle key is parsed with int.Parse, so a non-numeric key throws
            // FormatException, and two keys that parse to the same number (such as "5" and "05")
            // make ToDictionary throw.
            var selectedBundles = response.TransactionInfo.TransactionDetails.BundleDetails.ToDictionary(ks => (SkuId)int.Parse(ks.Key), vs => vs.Value)
                .Where(bp => skuIds.Contains(bp.Key)).Select(bp => bp.Value).ToList();

            // Several matches only log a warning: with two grouped bundles the count logged is 2,
            // and the first in enumeration order still wins.
            if (selectedBundles.Count > 1)
            {
                Log.Warn($"Too many sku bundles in one transaction. Transactions count: {selectedBundles.Count}");
            }

            return selectedBundles.FirstOrDefault()?.AdditionalData as T;
        }

        private T GetSkuData<T>(GetTransactionStatusResponse response, SkuId skuId)
            where T : class
        {
            // When no bundle has this sku, FirstOrDefault returns a default pair whose Value is
            // null, so the ?. yields null instead of throwing.
            return response.TransactionInfo.TransactionDetails.BundleDetails.ToBundleItems(_skuIdProvider).FirstOrDefault(sku => sku.Key == skuId).Value?.AdditionalData as T;
        }
    }
}
