/*
 * Async client contract for the bonus system. Get methods each fetch one kind of bonus, mostly as
 * a sequence of a typed DTO. Collect and Claim methods redeem a bonus by ID or by type and return
 * an amount, a flag or a reward payload. Callers pick a variant by the return shape they need.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Bonus;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.API.Model.Challenges2;
using Slots.Common.API.Model.Cashback;
using Slots.Common.API.Model.ExternalBonusGame;
using Slots.Common.API.Model.NewBonus;
using Slots.Common.Lobby.Model;

namespace Slots.Common.Lobby
{
    public interface IBonusService
    {
        /// <summary>
        /// Claim methods take a bonus type rather than an ID and return an int.
        /// </summary>
        Task<int> ClaimDailyStoreBonusAsync(NewUserBonusType bonusType);
        Task<int> ClaimHourlyBonusAsync(NewUserBonusType bonusType);
        /// <summary>
        /// Collecting by ID alone returns a long amount; CollectHourlyBonusAsync needs both the
        /// bonus type and the ID.
        /// </summary>
        Task<long> CollectRegularBonusAsync(int bonusId);
        Task<long> CollectHourlyBonusAsync(NewUserBonusType bonusType, int bonusId);
        Task<IReadOnlyCollection<Bonus>> GetUserBonusesAsync();
        Task<Bonus> CheckForHourlyBonusAsync();
        /// <summary>
        /// The result is keyed by string, and each value is a BonusWithSkuDataResponse.
        /// </summary>
        Task<Dictionary<string, BonusWithSkuDataResponse>> GetNewUserBonusesAsync();
        Task<IEnumerable<CollectiblesInboxBonusDto>> GetInboxCollectibleBonusAsync();

        /// <summary>
        /// Inbox fetchers each return a sequence of one DTO type; GetInboxCashbackBonusAsync
        /// narrows its result by CashbackType.
        /// </summary>
        Task<IEnumerable<CraftingInboxBonusDto>> GetInboxCraftingBonusAsync();
        Task<IEnumerable<CoinsInboxBonusDto>> GetInboxCashbackBonusAsync(CashbackType type);
        Task<IEnumerable<CoinsInboxBonusDto>> GetInboxConvertedTicketsBonusAsync();
        Task<IEnumerable<ExtraPickBonusDto>> GetExtraPicksBonusAsync();
        Task<IEnumerable<NewExtraPickBonusDto>> GetNewExtraPicksBonusAsync();
        Task<IEnumerable<ExternalBonusGameGiftDto>> GetExternalBonusGamesAsync();
        /// <summary>
        /// ResetBonusCache is the only synchronous member of this interface.
        /// </summary>
        void ResetBonusCache();

        /// <summary>
        /// These collect variants all take a bonus ID and differ only in what they return: a
        /// success flag, a long amount, an inbox result DTO, or challenge bar data.
        /// </summary>
        Task<bool> CollectNewUserBonusAsync(int bonusId);
        Task<long> CollectBonusWithSkuAsync(int bonusId);
        Task<InboxBonusCollectResultDto> CollectInboxBonusAsync(int bonusId);
        Task<long> CollectBonusWithAmountAsync(int bonusId);
        Task<Challenges2BarDataResponse> CollectChallenges2BarDataBonusAsync(int bonusId);

        /// <summary>
        /// Connect bonuses are fetched by bonus type rather than fetched all at once.
        /// </summary>
        Task<IEnumerable<ConnectBonusDto>> GetConnectBonusAsync(NewUserBonusType bonusType);

        /// <summary>
        /// The attribute directs callers who show rewards through RewardExternalController to
        /// CollectBonusWithFullRewardsAsync, which has the same parameters and return type.
        /// </summary>
        [System.Obsolete("If you want use response for showing reward with RewardExternalController - use CollectBonusWithFullRewardsAsync")]
        Task<IEnumerable<SkuUnitResult<object>>> CollectBonusAsync(int bonusId);

        /// <summary>
        /// Use this in place of the obsolete CollectBonusAsync when the rewards will be shown to
        /// the user.
        /// </summary>
        Task<IEnumerable<SkuUnitResult<object>>> CollectBonusWithFullRewardsAsync(int bonusId);

        /// <summary>
        /// Takes several bonus IDs and returns a sequence of reward sequences, one level deeper
        /// than the single-bonus collect.
        /// </summary>
        Task<IEnumerable<IEnumerable<SkuUnitResult<object>>>> CollectBonusBatchAsync(IEnumerable<int> bonusId);
        Task<IEnumerable<CompensationBonusDto>> GetCompensationCoinsBonusAsync();
        /// <summary>
        /// Feature map rewards are narrowed by bonus type.
        /// </summary>
        Task<IEnumerable<CoinsInboxBonusDto>> GetInboxFeatureMapRewardBonusAsync(NewUserBonusType bonusType);
        Task<bool> CollectCraftingInboxBonusAsync(int bonusId);

        /// <summary>
        /// Per-feature fetchers, each returning a sequence of one DTO type; swapping a DTO type
        /// changes what every caller of that fetcher receives.
        /// </summary>
        Task<IEnumerable<TreatPointsBonusDto>> GetTreatPointsBonusAsync();
        Task<IEnumerable<CoinsInboxBonusDto>> GetPalaceTimeBonusAsync();
        Task<IEnumerable<PetAccessoryBonusDto>> GetPetAccessoryBonusAsync();
        Task<IEnumerable<CollectiblesScratchCardInboxBonusDto>> GetCollectiblesScratchCardInboxBonusAsync();
        Task<IEnumerable<WinnerScratchCardInboxBonusDto>> GetWinnerScratchCardInboxBonusAsync();
        Task<IEnumerable<Challenges2BarPointsBonusDto>> GetChallenges2BarPointsBonusAsync();
        Task<IEnumerable<SnapsBoosterBonusDto>> GetSnapsBoosterBonusAsync();
        Task<IEnumerable<SnapsAnimalBonusDto>> GetSnapsAnimalBonusAsync();
        Task<IEnumerable<PersonalJackpotBonus>> GetPersonalJackpotBonusAsync();
        Task<IEnumerable<ReelTravelersBoosterBonusDto>> GetReelTravelerBoosterBonusAsync();
        Task<IEnumerable<PrizePrickerBallsBonusDto>> GetPrizePickerBallsBonusAsync();
        Task<IEnumerable<LegionsMilestoneBonusDto>> GetLegionsMilestoneBonusAsync();
        /// <summary>
        /// Same DTO as GetLegionsMilestoneBonusAsync, but limited to the given run ID.
        /// </summary>
        Task<IEnumerable<LegionsMilestoneBonusDto>> GetLegionsMilestoneBonusForRunAsync(string runId);
        Task<IEnumerable<LegionsGeneralBonusDto>> GetLegionsInboxBonusAsync();
        Task<IEnumerable<SkinSpinBonusDto>> GetSkinSpinBonusAsync();
        Task<IEnumerable<SkuBoxBonusDto>> GetSkuBoxBonusAsync();
        Task<IEnumerable<PalaceGoldiesBonusDto>> GetPalaceGoldiesBonusAsync();
        Task<IEnumerable<InboxGameRoomTokenDto>> GetGameRoomTokensBonusAsync();
        /// <summary>
        /// Compensation fetchers for individual features follow the same shape as the fetchers
        /// above.
        /// </summary>
        Task<IEnumerable<SpotTheDiffBonusDto>> GetStdCompensationTicketAsync();
        Task<IEnumerable<GemsBonusDto>> GetGemsCompensationAsync();
        Task<IEnumerable<CoinDozerInboxDto>> GetCoinDozerCompensationAsync();
        Task<IEnumerable<CratesBonusDto>> GetCratesCompensationAsync();
        Task<IEnumerable<MasksInboxDto>> GetMasksCompensationAsync();
        Task<IEnumerable<TogaTokensBonusDto>> GetTogaTokensBonusAsync();
    }
}
