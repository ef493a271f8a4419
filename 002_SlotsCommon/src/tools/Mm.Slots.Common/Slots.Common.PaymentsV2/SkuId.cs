using Monosyne.Ext;
using Slots.Common.Payments.Model.Payment;

namespace Slots.Common.PaymentsV2
{
    public enum SkuId
    {
        [Value("-1")]
        Unknown = -1,

        [Value("0")]
        Coins = 0,

        [Value("16")]
        XpMultiplier = 16,

        [Value("21")]
        Mgap = 21,

        [Value("24")]
        ChargeableMap = 24,

        [Value("34")]
        CollectiblesGiftCard = 34,

        [Value("41")]
        LegacyPoints = 41, //legacy SKU_ID_QUEST_CENTER_POINTS in the Livecore

        [Value("43")]
        // CPVM-2628: must be synchronized with Slots.Main.Payments.SkuId.CollectiblesPackageAsync
        CollectiblesPackageAsync = 43,

        [Value("43")]
        // the collectibles package (bundles name it so); the value is a guess: the package sku above
        CollectiblesPackage = 43,

        [Value("45")]
        Boost = 45,

        [Value("47")]
        Subscription = 47,

        [Value("51")]
        MegaBonus = 51,

        [Value("58")]
        Promocode = 58,

        [Value("63")]
        BoostReward = 63,

        [Value("66")]
        DoubleCoinsGift = 66,

        [Value("68")]
        ExpressBonusMultiplier = 68,

        [Value("70")]
        Collectibles = 70,

        [Value("76")]
        ExtraPicks =
            76, //WWAC-6660 Xmas Slot "Play More": used in Phantoms Promotion, Xmas Promotions, Beach Promotion, Pachinko Promotion

        [Value("88")]
        Cashback = 88,

        [Value("93")]
        EnableMgap2 = 93,

        [Value("107")]
        MultiplierByCategory = 107, //CMWV-775 Xmas Age of the Gods

        [Value("112")]
        BlastRewardCoinsWithOneOffMultiplier = 112, //CMWV-1052 Big Blast Summer Dolphin

        [Value("114")]
        BlastRewardMultiplier = 114, //CMWV-1052 Big Blast Summer Dolphin

        [Value("117")]
        ExternalBonusGame = 117, //CMWV-1055 JACK And the Beanstalk: Welcome to Giant's World

        [Value("125")]
        PersonalJackpotBonus = 125, //CMWV-1526 Reamers Challenge

        [Value("129")]
        JokerChest = 129, //SLOT-1636 Joker Chest

        [Value("156")]
        CraftingPackage = 156, //SLOT-2228 Crafting SKUs suite

        [Value("169")]
        NewExtraPicks = 169, //SLOT-2196 New Extra Picks

        [Value("194")]
        TreatPoints = 194, // SLOT-3087 Treat Points

        [Value("201")]
        Wheel = 201, // SLOT-3112 Wheel Of Fortune Treasure Hunt

        [Value("205")]
        CraftPoints = 205, // SLOT-3206 Craft Points extra shares

        [Value("210")]
        GuardianUpgradedPrize = 210, // SLOT-3244 Pick The Prize Boost

        [Value("237")]
        PetProgressBoost = 237, // SLOT-3940 Pet Progress Boost

        [Value("241")]
        CraftingJokerBox = 241, // SLOT-3981 Crafting Joker Box

        [Value("268")]
        ReelTravelersBooster = 268, // SLOT-3659 Reel Travelers Booster

        [Value("269")]
        StoreCoupon = 269, // SLOT-4231 Store Coupon Reward

        [Value("10001")]
        SrPoints = 10001, //SLOT-923

        [Value("400000")]
        MachineFreeSpins = 400000, //WWAC-1144 Age of the Gods: FreeSpins sgin

        [Value("400001")]
        GoldenWheelSpin = 400001, // WWAC-1699, later was renamed to SKU_ID_WHEELSPIN

        [Value("400002")]
        QuestBarPoints = 400002, //CMWV-27

        [Value("400003")]
        ScratchCard = 400003, // CMWV-1839
        
        [Value("400006")]
        PalaceGoldies = 400006, //CMWV-1848

        [Value("400008")]
        ExpressSuperBonus = 400008, // CMWV-2084

        [Value("400009")]
        DigitDashBooster = 400009, // CMWV-1477

        [Value("400010")]
        PetAccessory = 400010, // SLOT-487 Pet Accessory

        [Value("400007")]
        PalaceLeaves = 400007, // CPVM-1336 Palace Powerups

        [Value("400011")]
        // CPVM-1336 Palace Powerups
        PalaceRoomItem =  400011,

        [Value("400012")]
        PalaceScapesBox =  400012, // CPVM-1538 Pi Palace Scapes Box

        [Value("400015")]
        DoubleGoldies =  400015, // CPVM-1788 Double Goldies

        [Value("400016")]
        DoubleLeavesBonus =  400016, // CPVM-1789 Double Leaves

        [Value("400017")]
        PalaceTrophyItem =  400017, // CPVM-1336 Palace Powerups

        [Value("400019")]
        PalaceTransparentBox =  400019, // CPVM-227 Pi Palace New Paytable

        [Value("400023")]
        GamePassActivation =  400023, // CPVM-1182 Quest Game Pass
        
        [Value("400024")]
        SnapsBoosters = 400024, // CPVM-2084 Snaps

        [Value("400025")]
        SnapsAnimal = 400025, // CPVM-2032 Snaps Grid Manager

        [Value("400026")]
        [NonCacheable]
        PlayAfterPurchase = 400026, // CPVM-2203 Play After Purchase

        [Value("400032")]
        UpgradeMemoryBoardReward =  400032, // CPVM-1433 Upgrade Memory Board

        [Value("400033")]
        /// <summary>
        /// Mega testing commercial event
        /// </summary>
        [NonCacheable]
        ExtraPrize = 400033,

        [Value("400034")]
        MultipleWheels = 400034, // CPVM-1430 Multiple wheels

        [Value("400205")]
        DoubleCraftPointsBonus = 400205, // CPVM-3525 Double Craft Points Bonus
        
        [Value("400041")]
        PrizePickerBalls = 400041, // SLOT-4867 Prize Picker

        [Value("400035")]
        Vault2Break = 400035, //CPVM-2088

        [Value("400036")]
        DoubleCoinsGiftMultiplier = 400036, // CPVM-2228

        [Value("400037")]
        ExpressTurboBonusMultiplier = 400037, // CPVM-3527 Express Turbo Bonus

        [Value("400038")]
        GemsFakeSku = 400038, // Gems UI Feat

        [Value("400045")]
        SkinSpin = 400045, // CPVM-1157
        
        [Value("400046")]
        AlbumLuckyItem = 400046, // CPVM-3473 Secret Room Challenge

        [Value("400047")]
        // CPVM-657 Mega quest Introduce Sku type - type unlocked when the sku is choosen.
        SkuBox = 400047,

        [Value("400051")]
        LegionsRewardItem = 400051,

        [Value("400053")]
        CraftingPointsBooster = 400053,

        [Value("400054")]
        StampCard = 400054, // CPVM-3653

        [Value("400059")]
        BaseGameSku = 400059, // CPVM-3481 Super Jackpot Scratch Card

        [Value("400060")]
        Tokens = 400060, // CPVM-3720 Beach Season Wave

        [Value("400061")]
        TipJarCoins = 400061, // CPVM-3852 TipJar

        [Value("400062")]
        HyperPower = 400062, // CPVM-3789 Power Hour Reward SKU

        [Value("400065")]
        PetLevelResetExtraTime = 400065, // CPVM-3992 Pet Sweet Pass Timer Disclaimer

        [Value("400066")]
        PrizePursuit = 400066, // CPVM-2040 Prize Pursuit

        [Value("400068")]
        StdTiles = 400068, // CPVM-3583 StackSpotWin

        [Value("400070")]
        CoinDozerChips = 400070, // CPVM-4140 Coin Dozer

        [Value("400074")]
        Gems = 400074, // CPVM-4060 Gems

        [Value("400078")]
        CoinDozerWallsBooster = 400078, // CPVM-4064 Coin Dozer BOOSTERS

        [Value("400082")]
        SlotFactoryCrates = 400082, // CPVM-4441 Slot Factory

        [Value("400081")]
        PalaceMasks = 400081, // CPVM-4436 Pi-Palace The Masks

        [Value("400085")]
        HatchingGift = 400085, //CPVM-2106 Hatching Gifts

        [Value("400111")]
        TogaTokens = 400111, //CPVM-4681 WinFall In-App Currency (Toga Tokens)

        [Value("400137")]
        TogaTokensMultiplier = 400137, //CPVM-4466 Finale award

        [Value("400138")]
        SkipMissionCard = 400138, // bundles name it; the value is a guess (the next free one)

        [Value("400139")]
        Bar = 400139, // bundles name it (BarSkuData); the value is a guess (the next free one)
    }
}
