/*
 * Declares the enumerations for in-app messages: label styles and alignment, the action and event
 * kinds that drive messages, and message layout, type, content and the action a message performs.
 * Members of InAppActionType and InAppEvents each carry a Value attribute string, which is not
 * always the member name. The other enums use only their member names and numbers. Numbers are set
 * explicitly and several enums skip values. A member's number must therefore stay fixed once
 * assigned, and a new member needs an unused number rather than the next position in the list.
 */
using Monosyne.Ext;
using Newtonsoft.Json;

// ReSharper disable CheckNamespace
namespace Slots.Common.API.Model.LobbyService.InApp
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Four colour families (default, gold, pink, blue) each take three consecutive values in big,
	/// middle, small order, for example gold_big 4, gold_middle 5, gold_small 6. fine_print at 0 is
	/// the default value, and timer closes the range at 13. With no Value attribute, the snake_case
	/// member names are the only text form, so renaming a member changes the text it matches.
	/// </summary>
	public enum DynamicLabelStyle
	{
		fine_print = 0,
		default_big = 1,
		default_middle = 2,
		default_small = 3,
		gold_big = 4,
		gold_middle = 5,
		gold_small = 6,
		pink_big = 7,
		pink_middle = 8,
		pink_small = 9,
		blue_big = 10,
		blue_middle = 11,
		blue_small = 12,
		timer = 13
	}

	/// <summary>
	/// Numbering starts at 1, so default(InAppActionType), which is 0, matches no member. Here the
	/// Value strings equal the member names.
	/// </summary>
	public enum InAppActionType
	{
		[Value("Click")]
		Click = 1,

		[Value("View")]
		View = 2
	}

	/// <summary>
	/// The Value string is each event's text form. It is usually the member name in camel case but
	/// not always, so any match on text must use the attribute string, not the member name. Numbers
	/// are not contiguous; for example, no member is 17.
	/// </summary>
	public enum InAppEvents
	{

		[Value("login")]
		Login = 1,

		[Value("levelUp")]
		LevelUp = 2,

		[Value("tierUp")]
		TierUp = 3,

		[Value("onDemand")]
		OnDemand = 4,

		[Value("pollUnfinished")]
		PollUnfinished = 5,

		[Value("pollFinished")]
		PollFinished = 6,

		[Value("backToLobby")]
		BackToLobby = 7,

		[Value("paybackClick")]
		PaybackClick = 8,

		[Value("promocode")]
		Promocode = 9,

		[Value("megaWin")]
		MegaWin = 10,

		[Value("purchase")]
		Purchase = 11,

		[Value("bonusGame")]
		BonusGame = 12,

		[Value("outOfCoins")]
		OutOfCoins = 13,

		[Value("onClick")]
		OnClick = 14,

		[Value("journey")]
		Journey = 15,

		[Value("balanceEligibleHlr")]
		BalanceEligibleHlr = 16,

		/// <summary>
		/// The string adds a Click suffix that the member name lacks; HotToday and VipCenter below
		/// follow the same pattern.
		/// </summary>
		[Value("cashbackTeaserClick")]
		CashbackTeaser = 18,

		[Value("levelEligibleHlr")]
		LevelEligibleHlr = 19,

		[Value("hotTodayClick")]
		HotToday = 20,

		[Value("notEnoughCoins")]
		NotEnoughCoins = 21,

		[Value("closePaymentPage")]
		ClosePaymentPage = 22,

		[Value("backToLobbyFiresOnceASession")]
		BackToLobbyFiresOnceASession = 23,

		[Value("closePersonalOffer")]
		ClosePersonalOffer = 24,

		[Value("closeAnyPaymentPage")]
		CloseAnyPaymentPage = 25,

		/// <summary>
		/// The attribute writes "purchasevia" with a lower-case v, unlike the member name, and the
		/// next member does the same; a case-sensitive text match depends on that exact spelling.
		/// </summary>
		[Value("purchaseviaGenericPP")]
		PurchaseViaGenericPP = 26,

		[Value("purchaseviaBoardGamePP")]
		PurchaseViaBoardGamePP = 27,

		[Value("anyPurchase")]
		AnyPurchase = 28,

		[Value("afterXSpins")]
		AfterXSpins = 29,

		[Value("afterXMinutesInGame")]
		AfterXMinutesInGame = 30,

		[Value("afterFinishingDailyChallenge")]
		AfterFinishingDailyChallenge = 31,

		[Value("afterFinishingExplorerChallenge")]
		AfterFinishingExplorerChallenge = 32,

		[Value("afterFinishingPowerChallenge")]
		AfterFinishingPowerChallenge = 33,

		[Value("afterFinishingMasterChallenge")]
		AfterFinishingMasterChallenge = 34,

		[Value("afterFinishingChase")]
		AfterFinishingChase = 35,

		[Value("openFeatureCrafting")]
		OpenFeatureCrafting = 36,

		[Value("openFeatureAlbum")]
		OpenFeatureAlbum = 37,

		[Value("openFeatureSideGame")]
		OpenFeatureSideGame = 38,

		[Value("openAnyMachine")]
		OpenAnyMachine = 39,

		[Value("openDailyQuestPage")]
		OpenDailyQuestPage = 40,

		[Value("vipCenterClick")]
		VipCenter = 44,

		/// <summary>
		/// Member name and string differ entirely here: Chase maps to sqMissionActivation.
		/// </summary>
		[Value("sqMissionActivation")]
		Chase = 45,

		[Value("userEntersPET")]
		UserEntersPET = 47,

		[Value("userSuperbonusEligible")]
		UserSuperbonusEligible = 48,

		[Value("petStoreCtaClick")]
		PetStoreCtaClick = 50,

		[Value("primePassExpired")]
		PrimePassExpired = 51,

		[Value("bingeBarMilestoneReached")]
		BingeBarMilestoneReached = 52,

		[Value("openFeaturePalace")]
		OpenFeaturePalace = 53,

		/// <summary>
		/// The string shortens the name to openInappByIdInsideVC, with a lower-case a in Inapp.
		/// </summary>
		[Value("openInappByIdInsideVC")]
		OpenInAppByIdInsideVipCenter = 54,

		[Value("userEntersRT")]
		UserEntersRT = 55,

		[Value("openGameRoom")]
		OpenGameRoom = 57,

		[Value("outOfTokens")]
		OutOfTokens = 58,

		[Value("backFromMiniGame")]
		BackFromMiniGame = 59,

		[Value("exitGameRoom")]
		ExitGameRoom = 60,

		[Value("petLevelUp")]
		PetLevelUp = 61,

		[Value("userEntersToDozerScreen")]
		UserEntersToDozerScreen = 62,

		[Value("exitSpotTheDiff")]
		ExitSpotTheDiff = 63,

		[Value("enterSpotTheDiff")]
		EnterSpotTheDiff = 64,

		[Value("triggerPowerPlayPP")]
		TriggerPowerPlayPP = 66,

		[Value("theSlotFactoryCounterGrandReward")]
		TheSlotFactoryCounterGrandReward = 67,

		[Value("userClicksAdditionalRewardsWidget")]
		UserClicksAdditionalRewardsWidget = 68,

		[Value("openQuestCenterBingeTab")]
		OpenQuestCenterBingeTab = 69,

		[Value("openQuestCenterDailyTab")]
		OpenQuestCenterDailyTab = 70,

		[Value("openQuestCenterChaseTab")]
		OpenQuestCenterChaseTab = 71,

		[Value("openQuestCenterFlashTab")]
		OpenQuestCenterFlashTab = 72,

		[Value("openHatchingGiftsScrollCenter")]
		OpenHatchingGiftsScrollCenter = 73,

		[Value("exitHatchingGiftsScrollCenter")]
		ExitHatchingGiftsScrollCenter = 74,

		[Value("allHatchingGiftsSlotsFull")]
		AllHatchingGiftsSlotsFull = 75,

		[Value("openLootLift")]
		OpenLootLift = 76,

		/// <summary>
		/// The string keeps the short RT suffix, while the member name spells it out in full.
		/// </summary>
		[Value("userPlayedInNonParticipatingMachineInRT")]
		UserPlayedInNonParticipatingMachineInReelTravelers = 77,

		[Value("openLoyaltyStore")]
		OpenLoyaltyStore = 78,

		[Value("closeLoyaltyStore")]
		CloseLoyaltyStore = 79
	}

	/// <summary>
	/// Lower-case and capitalised names share values 1 to 3 (Left equals left, and so on), so both
	/// spellings parse to the same value. Turning a value back into a name may give either
	/// spelling. noValue at 0 is the default, and TopRight at 4 has only one spelling.
	/// </summary>
	public enum InAppLabelAlign
	{
		noValue = 0,
		left = 1,
		center = 2,
		right = 3,
		Left = left,
		Center = center,
		Right = right,
		TopRight = 4
	}

	/// <summary>
	/// Wide is 0, so an unset field reads as Wide.
	/// </summary>
	public enum MessageFormation
	{
		Wide = 0,
		Inbox = 1
	}

	/// <summary>
	/// Starts at 1 and has no member for 0 or 13, so an unset value, or the number 13, names no
	/// message type.
	/// </summary>
	public enum MessageType
	{
		InApp = 1,

		LobbyBanner = 2,

		BottomBanner = 3,

		HotToday = 4,

		BottomPanelIcon = 5,

		AlbumBanner = 6,

		InboxBanner = 7,

		VipCenter = 8,

		RewardPopup = 9,

		VipCenterWithReward = 10,

		NewsFeed = 11,

		NewsFeedWithReward = 12,

		Widget = 14,

		StoreBanner = 15,

		NewsFeedWithoutForcedOpening = 16,

		VipCenterV2 = 17,

		BurningCRM = 18,

		NewsFeedReferral = 19
	}

	/// <summary>
	/// None at 0 is the default, so an unset content type reads as None.
	/// </summary>
	public enum MessageContentType
	{
		None = 0,

		Image = 1,

		Video = 2,

		Poll = 3,

		VersionUpdate = 4,

		Html = 5
	}
	/// <summary>
	/// None is 1, not 0, and numbers are sparse, reaching 174; the zero slot belongs to
	/// CloseStandardPopup, declared last.
	/// </summary>
	public enum MessageAction
	{
        None = 1,

        CollectCoupon = 2,

        OpenLink = 3,

        OpenBuyCoins = 4,

        OpenMachine = 10,

        OpenTrsWidget = 15,

        GetUserInfoDetails = 27,

        OpenInApp = 30,

        GetEmailPermission = 40,

        PurchaseXpMultiplier = 42,

        OpenDepositBox = 43,

        OpenXmasRoom = 44,

        OpenXmas2Room = 45,

        OpenInbox = 47,

        OpenUserProfile = 48,

        OpenXmasInfinityMap = 50,

        OpenXmasInfinityBoard = 51,

        OpenCollectiblesMainPage = 53,

        OpenTimeTravelBonus = 54,

        OpenSurveyMonkey = 60,

        OneConnect = 61,

        OneFbConnect = 62,

        OpenInAppOnClick = 63,

        OpenExtraPicksPP = 65,

        OpenHighLimitRoom = 66,

        OpenRollingOffer = 67,

        OpenBlastGame = 68,

        OpenVipBox = 70,

        ShowWhatsHotToday = 71,

        OpenVideoAds = 72,

        TriggerGenericPaymentPage = 75,

        ClickToOpenGenericPaymentPage = 76,

        TriggerGenericPaymentPageUpsell = 77,

        ClickToOpenGenericPaymentPageUpsell = 78,

        GoToCraftingPage = 79,

        OpenTreasureHunt = 81,

        PetOpenFeature = 82,

        OpenMoneyTree = 83,

        TriggerMoneyTree = 84,

        ClickToOpenRefillsOrWheelsPP = 85,

        TriggerRefillsOrWheelsPP = 86,

        TriggerRollingOfferPaymentPage = 88,

        OpenCraftingPaymentPage = 89,

        TriggerCraftingPaymentPage = 90,

        OpenMazeBoard = 91,

        OpenActivePalaceChapter = 93,

        ConnectToOneSignUp = 94,

        TriggerSwapPassPaymentPage = 95,

        OpenSwapPassPaymentPage = 96,

        OpenSnapsAlbum = 97,

        ReferralsShare = 98,

        OpenTournamentsFeature = 99,

        ForceOpenTournamentsFeature = 100,

        TriggerLevelRaceTooltip = 101,

        OpenReelTravelers = 102,

        OpenVipCenter = 103,

        OpenStarMarket = 104,

        OpenPersonalOffer = 105,

        OpenPetStorePopup = 106,

        OpenPetSweetPassPaymentPage = 107,

        OpenPetWashMePaymentPage = 108,

        OpenPetTreatPointsPaymentPage = 109,

        TriggerPrimePassPaymentPage = 110,

        ForceOpenReelTravelersFeature = 113,

        ScrollToInApp = 114,

        OpenPetAccessoryPaymentPage = 115,

        OpenNewsFeed = 116,

        TriggerNewsFeed = 117,

        TriggerVipCenter = 118,

        OpenInAppByIdInsideVipCenter = 119,

        OpenSpecificInAppInsideTheFeed = 120,

        BreastCancerTrigger = 121,

        OpenCorgiCave = 122,

        OpenPalaceGoldiesPp = 123,

        NewStoreDeeplink = 124,

        OpenIdomooLauncher = 125,

        ForceOpenLegionsNewMissionPopup = 126,

        ForceOpenLegionsWelcomePopup = 127,

        LegionsOpenMainPage = 128,

        OpenBingeBar = 129,

        OpenGameRoom = 131,

        OpenTokenStore = 132,

        OpenTokenStoreDirectly = 133,

        OpenSnapsPaymentPage = 134,

        OpenSpotTheDiff = 135,

        TriggerSpeedBooster = 136,

        OpenSpeedBoosterPP = 137,

        OpenPrimePassSubscriptionPaymentPage = 138,

        OpenQuestCentreOnChase = 139,

        ForceOpenQuestCenterOnChase = 140,

        OpenPrimePassSubscriptionPPDirectly = 141,

        TriggerStdTiles = 142,

        OpenStdTiles = 143,

        OpenCoinDozerFeature = 144,

        EmailCollectorRegistration = 146,

        OpenPowerPlayPaymentPage = 147,

        OpenQuestCenterDailyTab = 148,

        TriggerQuestCenterDailyTab = 149,

        OpenGemsPaymentPage = 150,

        OpenHatchingGiftsFeature = 151,

        OpenGemsPaymentPageDirectly = 152,

        OpenQuestCenterFlashTab = 153,

        TriggerQuestCenterFlashTab = 154,

        OpenSlotFactoryFeature = 155,

        OpenCoinDozerPaymentPage = 156,

        TriggerCoinDozerPaymentPage = 157,

        OpenPrimePassPaymentPage = 158,

        ForceOpenPrimePassPaymentPage = 159,

        OpenLootLift = 160,

        OpenPalaceRooftop = 161,

        /// <summary>
        /// Pages 1 and 2 each come as a plain member and a Directly member on consecutive numbers,
        /// 162 to 165.
        /// </summary>
        OpenGemsGenericPaymentPage1 = 162,

        OpenGemsGenericPaymentPage1Directly = 163,

        OpenGemsGenericPaymentPage2 = 164,

        OpenGemsGenericPaymentPage2Directly = 165,

        OpenAvailableReelTravelerMachine = 166,

        ForceOpenAvailableReelTravelerMachine = 167,

        OpenCollectiblesArchives = 168,

        ForceOpenMachine = 169,
        
        OpenUserCenter = 170,

        OpenPlaytikaRewards = 171,

        OpenLoyaltyStore = 172,

        OpenLoyaltyStoreDirectly = 173,

        OpenBonusCenter = 174,

        /// <summary>
        /// Being 0, this is what default(MessageAction) and any unset field hold, whatever its
        /// place in the list.
        /// </summary>
        CloseStandardPopup = 0
    }
}
