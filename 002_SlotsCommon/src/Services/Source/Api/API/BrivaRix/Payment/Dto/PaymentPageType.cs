/*
 * Lists the payment page kinds. Most members pair an explicit number with a string through the
 * Value attribute. The numbers have gaps and are not declared in numeric order, so each member is
 * identified by its number, not by its position. ScreenResolutionType is a small separate enum in
 * the same namespace.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Payments
{
    public enum PaymentPageType
    {
        [Value("UNKNOWN")] Unknown = 0,
        [Value("COINS")] Coins = 1,
        [Value("UNLOCK_MACHINE")] UnlockMachine = 3,
        GoldenSpin = 4,
        /// <summary>
        /// The string does not echo the member name here, so a search by name will not find the
        /// string, and the reverse holds too.
        /// </summary>
        [Value("SUPER_BONUS_RESPIN")] ReSpinMegaBonus = 5,
        [Value("FACEBOOK_PAYER_PROMOTION")] FacebookPayerPromotion = 6,
        [Value("BREAK_PIGGY_BANK")] BreakPiggyBank = 7,
        [Value("MGAP2")] LuckyScratch = 8,
        [Value("BOOSTERS")] Boosters = 11,
        [Value("XP_MULTIPLIER")] XpMultiplier = 12,

        [Value("LOTTO_BONUS_PREMIUM")] LottoBonusPremium = 13,

        [Value("TTB_RESPIN")] TtbRespin = 22,
        [Value("TTB_FILL")] TtbFill = 23,
        [Value("BOOST")] Boost = 25,
        [Value("XBLAST_EXTRA_PICKS")] XBlastExtraPick = 34,
        [Value("PACHINKO_REPLAY")] PachinkoReplay = 45,
        [Value("ROLLING_OFFER")] RollingOffer = 61,

        [Value("GENERIC_PAYMENT_PAGE")] GenericPaymentPage = 77,
        [Value("GENERIC_PAYMENT_PAGE_UPSELL")] GenericPaymentPageUpsell = 78,

        [Value("PET_TREAT_POINTS")] PetTreatPoints = 128,
        /// <summary>
        /// 127 is declared after 128. Numeric order and source order differ, so code must not
        /// assume the members are sorted.
        /// </summary>
        [Value("TREASURE_HUNT_EXTRA_WHEELS")] TreasureHuntExtraWheels = 127,

        [Value("FREE_SPINS")] FreeSpins = 134,
        [Value("MAAS_FREE_SPINS")] MaasFreeSpins = 135,
        [Value("CRAFTING_BOX")] CraftingBox = 136,
        [Value("SECRET_SAFE")] SecretSafe = 137,

        [Value("PET_ACCESSORIES")] PetAccessories = 138,
        [Value("PET_WASH_ME")] PetWashMe = 140,
        [Value("CASHBACK_LULU_ACTIVE_TIMER_EXPIRED")] CashbackLuluActiveTimerExpired = 146,

        /// <summary>
        /// PetGamePass carries the string "GAME_PASS", not a pet-prefixed one.
        /// </summary>
        [Value("GAME_PASS")] PetGamePass = 147,
        [Value("SWAP_PASS")] SwapPass = 149,

        [Value("SNAPS_BOOSTERS")] SnapsBoosters = 151,

        /// <summary>
        /// LevelRushXpMultiplier maps to a string with a different prefix than its member name.
        /// </summary>
        [Value("PACHINKO_XP_MULTIPLIER")] LevelRushXpMultiplier = 153,

        [Value("QUEST_GAME_PASS")] QuestGamePass = 158,
        [Value("QUEST_GAME_PASS_SUBSCRIPTION")] QuestGamePassSubscription = 160,
        [Value("PALACE_GOLDIES")] PalaceGoldies = 159,

        [Value("REEL_TRAVELERS_BOOSTER")] ReelTravelersSpeedBooster = 167,

        [Value("PET_RESPIN_WHEEL")] PetRespinWheel = 169,
        [Value("VAULT_2")] Vault2 = 170,

        /// <summary>
        /// NewStorePaymentPage maps to "COINS_2", separate from Coins (1), which maps to "COINS".
        /// </summary>
        [Value("COINS_2")]
        NewStorePaymentPage = 172,

        [Value("GAME_ROOM_TOKENS")] GameRoomPaymentPage = 187,
        [Value("POWER_PLAY")] PowerPlayPaymentPage = 189,
        /// <summary>
        /// BaseGameSku is 24, which places it numerically between TtbFill (23) and Boost (25), even
        /// though it is declared among values above 180.
        /// </summary>
        [Value("BASE_GAME_SKU")] BaseGameSku = 24,
        [Value("STD_TILES")] StdTilesPaymentPage = 206,
        [Value("GEMS_PAYMENT_PAGE")] GemsPaymentPage = 235,
        [Value("PRIZE_DOZER_PRIZE_BUMPERS")] PrizeDozerPrizeBumpersPaymentPage = 237,
        [Value("GEMS_GENERIC_PAYMENT_PAGE_1")] GemsGenericPaymentPage1 = 238,
        [Value("GEMS_GENERIC_PAYMENT_PAGE_2")] GemsGenericPaymentPage2 = 239
    }

    /// <summary>
    /// Numbering starts at 1, so default(ScreenResolutionType), which is 0, matches no named
    /// member.
    /// </summary>
    public enum ScreenResolutionType
    {
        Small = 1,
        Medium = 2,
        Big = 3
    }
}
