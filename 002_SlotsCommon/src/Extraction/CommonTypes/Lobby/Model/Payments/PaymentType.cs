/*
 * Payment kinds, each tagged with an upper snake case Value string. The attribute string and the
 * member name often differ, for example MgapV2 carries MGAP2. Members have implicit values from 0
 * upward, so inserting a member in the middle renumbers every member after it.
 */
using Monosyne.Ext;

namespace Slots.Common.Lobby.Model.Payments
{
	public enum PaymentType {
		[Value("COINS")]
		Coins,

		[Value("INVENTORY")]
		InventoryItem,

		[Value("XP_MULTIPLIER")]
		XpMultiplier,

		[Value("UNLOCK_MACHINE")]
		UnlockMachine,

		[Value("REPLAY_BONUS")]
		ReplayBonus,

		[Value("SUPER_BONUS_RESPIN")]
		SuperBonusRespin,

		[Value("TTB_FILL")]
		TtbFill,

		[Value("TTB_RESPIN")]
		TtbRespin,

		[Value("BOOST")]
		Boost,

		/// <summary>
		/// The string has no V and no underscore, unlike the member name.
		/// </summary>
		[Value("MGAP2")]
		MgapV2,

		[Value("PACHINKO_REPLAY")]
		PachinkoReplay,

		[Value("XBLAST_EXTRA_PICKS")]
		XBlastExtraPicks,

		[Value("SWAP_PASS")]
		SwapPass,

		[Value("ROLLING_OFFER")]
		RollingOffer,

		[Value("GENERIC_PAYMENT_PAGE")]
		GenericPaymentPage,

		[Value("GENERIC_PAYMENT_PAGE_UPSELL")]
		GenericPaymentPageUpsell,

		[Value("TREASURE_HUNT_EXTRA_WHEELS")]
		TreasureHuntExtraWheels,

		[Value("PET_TREAT_POINTS")]
		PetTreatPoints,

		[Value("FREE_SPINS")]
		FreeSpins,

		[Value("MAAS_FREE_SPINS")]
		MaasFreeSpins,

		[Value("CRAFTING_BOX")]
		CraftingBox,

		[Value("SECRET_SAFE")]
		SecretSafe,

		[Value("PET_ACCESSORIES")]
		PetAccessories,

		[Value("PET_WASH_ME")]
		PetWashMe,
        
        /// <summary>
        /// PetGamePass carries GAME_PASS, while QuestGamePass further down carries QUEST_GAME_PASS.
        /// </summary>
        [Value("GAME_PASS")]
		PetGamePass,

        [Value("CASHBACK_LULU_ACTIVE_TIMER_EXPIRED")]
        CashbackLuluActiveTimerExpired,

        /// <summary>
        /// The string PACHINKO_XP_MULTIPLIER is not derived from the member name
        /// LevelRushXpMultiplier.
        /// </summary>
        [Value("PACHINKO_XP_MULTIPLIER")]
        LevelRushXpMultiplier,

        [Value("SNAPS_BOOSTERS")]
        SnapsBoosters,

        [Value("PALACE_GOLDIES")]
        PalaceGoldies,

        [Value("REEL_TRAVELERS_BOOSTER")]
        ReelTravelersBooster,

        [Value("QUEST_GAME_PASS")]
        QuestGamePass,
        
        [Value("PET_RESPIN_WHEEL")]
        PetRespinWheel,

        /// <summary>
        /// The string puts an underscore before the digit, as VAULT_2.
        /// </summary>
        [Value("VAULT_2")]
        Vault2,

        [Value("BASE_GAME_SKU")]
        BaseGameSku,

        [Value("PET_EXTRA_TIME")]
        PetExtraTime
    }
}
