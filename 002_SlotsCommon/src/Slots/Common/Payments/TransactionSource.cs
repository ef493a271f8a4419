/*
 * Lists purchase origins with explicit integer values. Members are not declared in numeric order,
 * the values leave gaps, and no two members share a number. Unknown is -1 and no member is 0, so
 * default(TransactionSource) matches no named value.
 */
namespace Slots.Common.Payments
{
	public enum TransactionSource
	{
		Unknown = -1,

		InApp = 1,

		NotEnoughCoinsDialog = 2,

		/// <summary>
		/// Deprecated
		/// </summary>
		DirectTab = 3,

		GiftCardRedeemDialog = 4,

		/// <summary>
		/// Sent for PersonalOffer that has been opened from it's view. This offer flow is different from Expire flow so we need
		/// to send it to backend to handle it properly.
		/// </summary>
		PersonalizedOffer = 5,

		/// <summary>
		/// The values jump from 5 to 9 here, and the numbers in between belong to no member.
		/// </summary>
		BuyCoinsButton = 9,

		XpMultiplier = 13, // XP booster

		UnlockMachine = 14, // Purchase locked machine/addon

		MarketingArea = 28,

		MgapV2 = 32, //MgapV2

		PetWheelRespin = 33,

		SBR_Dialog = 36,

		SBR_AreYouSure = 37,

		LevelRushXpMultilier = 43,

		DepositBoxScreen = 65,

		DepositBoxTeaser = 66,

		DepositBoxMaxedOutScreen = 67,

		DepositBoxMaxedOutTooltip = 68,

		PetAccessories = 70,

		PetWashMe = 71,

		AreYouSurePaymentPage = 72,

		AreYouSurePersonalOffer = 73,

		Promocode = 78,
		/// <summary>
		/// Declared next to Promocode, although its value of 107 falls between 104 and 110.
		/// </summary>
		PromocodeEnabledVault = 107,

		GameRoomGoldenGate = 80,

		TtbRespin = 83,

		TtbFill = 84,

		BoostLobby = 90,

		BoostLur = 91,

		BoostHourlyBonus = 92,

		BoostMeTtb = 93,

		BoostMePersonalOffer = 94,

		BoostMeLevelUpAreYouSure = 98,

		BoostMeTtbAreYouSure = 99,
		
		ReelTravelersBooster = 100,
		
        PersonalOfferInbox = 102,
        
        BoostMeAreYouSureForPaymentPage = 103,

		AutoBoostPersonalOffer = 104,

		SwapPass = 110,

		QuestGamePassPaymentPage = 114,

		QuestGamePassExtendedPanel = 115,

		QuestGamePassExpirationTooltip = 116,

		QuestGamePassMilestone = 117,

		BoostWheelButton = 123,

		XBlastExtraPicks = 127,
		
		SkipMissionCard = 145,

		SkipMissionCardPanel = 146,

		PachinkoReplay = 154,

		RollingOffer = 169,
		
		GenericPaymentPage = 193,
		
		//obsolete
		GenericPaymentPageUpsell = 194,

		TreasureHuntExtraWheels = 210,

		MoneyTreeExtraPicks = 211,

		TreasureHuntExtraWheelsFromOutOfWheelsPopups = 213,

		PetTreatsPoint = 215,

		XBlastExtraPicksFromOutOfWheels = 224,

		XBlastExtraPicksOnClosePP = 226,

		XBlastExtraPicksOnReturnsToLobbyFromSlots = 227,

		XBlastExtraPicksOnFirstSuccessfulPurchase = 228,

		XBlastExtraPicksOnOutOfFeature = 229,

		XBlastExtraPicksFromInApp = 230,

		MazeExtraKeysPurchaseFromMachine = 231,

		MazeExtraKeysPurchaseFromBoard = 232,

		MazeExtraKeysPurchaseFromOutOfKeysPopup = 233,

		PachinkoPreClosePayment = 240,

		/// <summary>
		/// Old: X5 Multiplier
		/// </summary>
		BonusExpressFreeSpins = 241,

		CraftingBoxPayment = 242,

		// Cashback Lulu and Cashback Leprechaun share the same TransactionSource
		CashbackLuluPaymentPage = 111,

		// OBSOLETE
		CashbackLuluEarlyPaymentPage = 112,

		CashbackLuluAreYouSure = 113,

		SnapsPaymentPage = 158,

		/// <summary>
		/// The values 128 to 137 form a consecutive run, but C# does not enforce uniqueness. A new
		/// member must take a number no member already uses, because duplicate values compile
		/// without error.
		/// </summary>
		PalaceClickFromStarsBar = 128,

		PalaceOutOfGoldies = 129,

		PalaceUserClickOnWidget = 130,

		PalaceBackToLobby = 131,

		PalaceClosePp = 132,

		PalaceLogin = 133,

		PalaceOpenDqPage = 134,

		PalaceOpenFromGetGoldies = 135,

		PalaceOpenPpFromInapp = 136,

		PalaceBuyItemWithGoldies = 137,

		/// <summary>
		/// The value 101 fills the gap between 100 and 102, which are declared much earlier.
		/// </summary>
		QuickBalanceRefill = 101,

		PetSweetPassMilestone = 246,

		PetSweetPassMainPage = 247,

		PetSweetPassJourneyTrigger = 248,

		PetSweetPassInApp = 249,

		PetSweetPassRewardPaymentPage = 250,

		/// <summary>
		/// The value 300 is declared before 251 to 256, while 301 and up appear further down.
		/// </summary>
		PaymentPageOffer = 300,

		GameRoomTrigger = 251,

		GameRoomLobby = 252,

		GameRoomInApp = 253,

		GameRoomFiveOak = 254,
		
		GameRoomPickYourSpots = 255,
		
		PowerPlay = 256,
		
		//Base game items
		BaseGameSku = 239,

		StdTiles = 180,

		// Gems SkuId
		GemsFromScrollCenter = 301,

		/// <summary>
		/// Declared inside the 301-and-up block, although its value is 237.
		/// </summary>
		PrizeDozerPrizeBumpers = 237,

		WithdrawGems = 302,

		GemsFromToaster = 303,

		GemsFromReplacement = 304,

		GemsFromOtherSources = 305,

		GemsLootLiftSaveMePopUp = 306,

		GemsLootLiftAreYouSurePopUp = 307,

		GemsLootLiftPickAgain = 308,

		GemsLootLiftExtraEntrance = 309,

		/// <summary>
		/// This is the last member, so a member added after it without a number would take 311, the
		/// previous value plus one.
		/// </summary>
		PetTreatsButton = 310
	}
}
