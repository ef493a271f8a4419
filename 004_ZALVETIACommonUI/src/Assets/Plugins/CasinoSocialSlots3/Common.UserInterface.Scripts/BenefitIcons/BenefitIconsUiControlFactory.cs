/*
 * Maps each benefit kind to a named icon control and creates it through the injected UI control
 * factory. GetBenefitIconUiControl switches on the icon type and either calls
 * GetBenefitUiControlInternal with a name constant or hands off to a helper for kinds that need a
 * size postfix, a fallback name, or values set on the created control. Names are built by joining
 * a base constant with an id and a size postfix of "", "Big" or "ExtraBig". Chest and box lookups
 * retry with a fixed default name when the requested one raises ContentException. Chest lookups
 * first check that the remote icon assets are downloaded. The class holds no state besides its two
 * injected dependencies.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory
{
    using System;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
    using ContentSystem;
    using Icons;
    using Slots.Common.RemoteResource.Assets;
    using Slots.Common.RemoteResource.Assets.Model;
    using Slots.Common.Screen;

    /// <summary>
    /// Callers get Task&lt;UiControl&gt; results. Some paths can yield null instead of a control:
    /// chest icons before the icon assets are downloaded, and token icons whose creation throws.
    /// </summary>
    public class BenefitIconsUiControlFactory : IBenefitIconsUiControlFactory
    {
        /// <summary>
        /// Creates every control this class returns, either by name through the string overload or
        /// by type alone through the parameterless one.
        /// </summary>
        private readonly IUiControlFactory _uiControlFactory;
        /// <summary>
        /// Read only by GetBenefitObjectOrDefault, to check that the remote icon assets are
        /// downloaded before chest icons are created.
        /// </summary>
        private readonly IRemoteAssetsCommander _remoteAssetsCommander;

        #region Constants

        /// <summary>
        /// Filled with the chest id and then the size postfix. Chest 5 at Large gives "chest5Big".
        /// </summary>
        private const string ChestUiControlNameTemplate = "chest{0}{1}";
        private const string TicketUiControlNameTemplate = "ticket{0}";
        private const string XpMultiplierUiControlNameTemplate = "xp{0}";
        private const string CraftingJokerBoxUiControlNameTemplate = "CraftingJokerBox{0}";
        private const string ExtraPicksUiControlName = "extraPicks";
        private const string ExtraKeysUiControlName = "extraKeys";
        private const string ExtraWheelsUiControlName = "extraWheel";
        private const string ExtraWaterUiControlName = "extraWater";
        private const string ExtraMailsUiControlName = "extraMail";
        private const string SwapPassUiControlName = "swapPass";
        private const string BoostModeUiControlName = "boostMode";
        private const string EmptyChestUiControlName = "emptyChest";
        private const string EmptyUiControlName = "empty";
        private const string MegaBonusUiControlName = "megaBonus";
        private const string MegaBonus2UiControlName = "megaBonus2";
        private const string DoubleFriendsGiftUiControlName = "doubleFriendsGift";
        private const string StatusPointUiControlName = "statusPoints";
        private const string HyperPowerUiControlName = "hyperPower";
        private const string LuckyScratchUiControlName = "luckyScratch";
        private const string VaultUiControlName = "vault";
        private const string ContestChestUiControlName = "contestChest";
        /// <summary>
        /// Filled with the box id and then the size postfix. Box 3 at XLarge gives "box3ExtraBig".
        /// </summary>
        private const string BoxUiControlName = "box{0}{1}";
        private const string EmptyBoxUiControlName = "emptyBox";
        private const string TreatPointUiControlName = "treatIcon";
        private const string PetProgressBoostControlName = "petProgressBoost{0}";
        private const string CraftPointsUiControlName = "cookingPoints{0}";
        private const string CraftingPointsBoosterUiControlName = "boosterIndicator";
        private const string ExpressSuperBonusUiControlName = "ExpressSuperBonus";
        private const string LegacyPointsUiControlName = "LP";
        private const string ExpressBonusUiControlName = "expressBonus";
        private const string TripleFriendsGift = "tripleFriendsGift";
        private const string CoinsUiControlName = "coins";
        private const string ExternalBonusGameUiControlName = "ExternalBonusGame";
        private const string DigitDashBoosterUiControlName = "digitDash";
        private const string PetAccessoryUiControlName = "PetAccessory{0}";
        private const string PetWashMe = "washMe";
        private const string PalaceScapesBox = "scapesBox{0}";
        private const string PalaceGoldies = "goldies";
        private const string BoostGoldies = "boostGoldies";
        private const string PalaceGrayGoldies = "grayGoldies";
        private const string GoldenWheel = "goldenWheel";
        private const string GamePassQuest = "gamePassQuest";
        private const string GamePassPet = "gamePassPet";
        private const string SnapsBoosters = "snapsBoosters";
        /// <summary>
        /// Appended both by GetIconSizePostfix for Large and by GetBenefitUiControlInternal when
        /// its bool flag is set, so the two naming paths agree on "Big".
        /// </summary>
        private const string LargeIconPostfix = "Big";
        private const string XLargeIconPostfix = "ExtraBig";
        private const string ReelTravelersBooster = "boost";
        private const string AlbumLuckyItemUiControlName = "luckyItem";
        private const string SkuBoxSkinUiControlName = "skuBox";
        private const string TokensControlName = "tokens";
        private const string ProgressiveChestUiControlName = "progressiveChest";
        private const string ScratchCard = "scratchCard";
        private const string PetBarExtender = "petBarExtender";
        private const string StdTilesControlName = "std";
        private const string CoinDozerChipUiControlName = "chip";
        private const string SlotFactoryCrateUiControlName = "crate";
        private const string GemsUiControlName = "gems";

        /// <summary>
        /// Fallback id for GetTicketUiControl. A missing "ticket4" falls back to "ticket1".
        /// </summary>
        private const int DefaultTicketId = 1;
        #endregion
        /// <summary>
        /// Stores both dependencies as given. Neither is checked for null here, so a null shows up
        /// only on first use.
        /// </summary>
        public BenefitIconsUiControlFactory(IUiControlFactory uiControlFactory, IRemoteAssetsCommander remoteAssetsCommander)
        {
            _remoteAssetsCommander = remoteAssetsCommander;
            _uiControlFactory = uiControlFactory;
        }

        /// <summary>
        /// The contest chest has one name only. It is always created without a size postfix.
        /// </summary>
        public async Task<UiControl> GetContestIconUiControl()
        {
            return await GetBenefitUiControlInternal(ContestChestUiControlName);
        }

        /// <summary>
        /// This method is not async. An icon type with no case throws ArgumentOutOfRangeException
        /// right away at the call, rather than inside the returned task. For the other types, the
        /// helper's task is handed back without being awaited here. The type argument is used only
        /// by the XpMultiplier, Chest, CraftingBox, PetAccessory, PalaceScapesBox and SkuBox cases.
        /// The additionalValue argument is used only by the craft points, crafting booster and
        /// tokens cases.
        /// </summary>
        public Task<UiControl> GetBenefitIconUiControl(BenefitIconType iconType, int type = 0,BenefitIconUiControlSize iconSize = BenefitIconUiControlSize.Default, double additionalValue = 0)
        {
            switch (iconType)
            {
                case BenefitIconType.Coins:
                    // Most simple cases pass only whether the size is Large. XLarge is treated
                    // like Default there and gets no postfix.
                    return GetBenefitUiControlInternal(CoinsUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.Vault:
                    return GetBenefitUiControlInternal(VaultUiControlName);
                case BenefitIconType.LuckyScratch:
                    return GetBenefitUiControlInternal(LuckyScratchUiControlName);
                case BenefitIconType.HyperPower:
                    return GetBenefitUiControlInternal(HyperPowerUiControlName);
                case BenefitIconType.DefaultChest:
                    return GetBenefitUiControlInternal(EmptyChestUiControlName);
                case BenefitIconType.Default:
                    return GetBenefitUiControlInternal(EmptyUiControlName);
                case BenefitIconType.MegaBonus:
                    return GetBenefitUiControlInternal(MegaBonusUiControlName);
                case BenefitIconType.MegaBonus2:
                    return GetBenefitUiControlInternal(MegaBonus2UiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.DoubleCoinsGift:
                    return GetBenefitUiControlInternal(DoubleFriendsGiftUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.StatusPoints:
                    return GetBenefitUiControlInternal(StatusPointUiControlName);
                case BenefitIconType.ExtraPicks:
                    return GetBenefitUiControlInternal(ExtraPicksUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.ExtraWheels:
                    return GetBenefitUiControlInternal(ExtraWheelsUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.ExtraWater:
                    return GetBenefitUiControlInternal(ExtraWaterUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.ExtraMails:
                    return GetBenefitUiControlInternal(ExtraMailsUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.SwapPass:
                    return GetBenefitUiControlInternal(SwapPassUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.BoostMode:
                    return GetBenefitUiControlInternal(BoostModeUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.ExtraKeys:
                    return GetBenefitUiControlInternal(ExtraKeysUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.CraftingJokerBox:
                    return GetCraftingJokerBoxUiControlAsync(iconSize);
                case BenefitIconType.XpMultiplier:
                    // The type is formatted into the "xp{0}" slot after "Big" is appended. Type 3
                    // at Large gives "xp3Big".
                    return GetBenefitUiControlInternal(XpMultiplierUiControlNameTemplate, type, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.Chest:
                    // Chest names carry all three sizes and fall back to chest 21 when the asset
                    // is missing. The result can be null; see GetBenefitObjectOrDefault.
                    return GetChestUiControlUiControl(type, iconSize);
                case BenefitIconType.StampCard:
                    return GetStampCardBenefitUiControl();
                case BenefitIconType.CraftingBox:
                    // Boxes are created as BoxBenefitIconUiControl, not the base icon type. They
                    // fall back to box 1.
                    return GetBoxUiControlUiControl(type, iconSize);
                case BenefitIconType.DefaultBox:
                    // Passes false explicitly, so the empty box icon never takes the "Big"
                    // postfix, whatever size is asked for.
                    return GetBenefitUiControlInternal(EmptyBoxUiControlName, 0, false);
                case BenefitIconType.ExtraFeatures:
                    return GetExtraFeaturesBenefitUiControl();
                case BenefitIconType.MachineFeature:
                    return GetMachineFeatureUiControlAsync(iconSize);
                case BenefitIconType.TreatPoints:
                    return GetBenefitUiControlInternal(TreatPointUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.PetProgressBoost:
                    // The postfix is formatted in here, and the internal call then gets 0, so no
                    // second format runs. Large gives "petProgressBoostBig".
                    return GetBenefitUiControlInternal(string.Format(PetProgressBoostControlName, GetIconSizePostfix(iconSize)));
                case BenefitIconType.DoubleCraftingCookingPointsHat:
                    // The same craft points helper serves both cases. Here the flag picks the
                    // doubled variant, which also receives a previous amount.
                    return GetCraftPointsBenefitUiControl(iconSize, additionalValue, true);
                case BenefitIconType.CraftingPointsBooster:
                    return GetCraftingBoosterBenefitUiControl(iconSize, additionalValue);
                case BenefitIconType.CraftPoints:
                    return GetCraftPointsBenefitUiControl(iconSize, additionalValue, false);
                case BenefitIconType.PromotionWheel:
                    return GetPromotionWheelBenefitUiControl();
                case BenefitIconType.ExpressBonus:
                    return GetBenefitUiControlInternal(ExpressBonusUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.ExpressSuperBonus:
                    return GetBenefitUiControlInternal(ExpressSuperBonusUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.LP:
                    return GetBenefitUiControlInternal(LegacyPointsUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.TripleCoinsGift:
                    return GetBenefitUiControlInternal(TripleFriendsGift, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.Tokens:
                    return GetTokensUiControlAsync(iconSize, additionalValue);
                case BenefitIconType.ExternalBonusGame:
                    return GetBenefitUiControlInternal(ExternalBonusGameUiControlName);
                case BenefitIconType.DigitDashBooster:
                    return GetBenefitUiControlInternal(DigitDashBoosterUiControlName);
                case BenefitIconType.PetAccessory:
                    // Formatted here rather than in GetBenefitUiControlInternal. As a result, type
                    // 0 still yields "PetAccessory0" instead of leaving the placeholder in the
                    // name.
                    return GetBenefitUiControlInternal(string.Format(PetAccessoryUiControlName, type));
                case BenefitIconType.PetWashMe:
                    return GetBenefitUiControlInternal(PetWashMe);
                case BenefitIconType.PalaceScapesBox:
                    // The box type fills the placeholder. Type 2 at Large gives "scapesBox2Big".
                    return GetBenefitUiControlInternal(PalaceScapesBox, type, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.PalaceGoldies:
                    return GetBenefitUiControlInternal(PalaceGoldies, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.DoubleGoldies:
                    return GetBenefitUiControlInternal(BoostGoldies, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.PalaceGrayGoldies:
                    return GetBenefitUiControlInternal(PalaceGrayGoldies, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.GoldenWheel:
                    return GetBenefitUiControlInternal(GoldenWheel, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.GamePassQuest:
                    return GetBenefitUiControlInternal(GamePassQuest, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.GamePassPet:
                    return GetBenefitUiControlInternal(GamePassPet, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.SnapsBoosters:
                    return GetBenefitUiControlInternal(SnapsBoosters);
                case BenefitIconType.ReelTravelersBooster:
                    return GetReelTravelersBoosterUiControlAsync(iconSize);
                case BenefitIconType.AlbumLuckyItem:
                    return GetBenefitUiControlInternal(AlbumLuckyItemUiControlName);
                case BenefitIconType.SkuBox:
                    // The type only decides whether the "Spin" variant is used; its value is not
                    // written into the name.
                    return GetSkuBoxUiControl(SkuBoxSkinUiControlName, type, iconSize);
                case BenefitIconType.BaseGameSku:
                    return GetBaseGameSkuUiControlAsync(iconSize);
                case BenefitIconType.ProgressiveChest:
                    return GetBenefitUiControlInternal(ProgressiveChestUiControlName);
                case BenefitIconType.ScratchCard:
                    return GetScratchCardBenefitUiControl();
                case BenefitIconType.PetExtraTime:
                    return GetBenefitUiControlInternal(PetBarExtender, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.StdTiles:
                    return GetBenefitUiControlInternal(StdTilesControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.CoinDozerChips:
                    return GetBenefitUiControlInternal(CoinDozerChipUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.SlotFactoryCrates:
                    return GetBenefitUiControlInternal(SlotFactoryCrateUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                case BenefitIconType.Gems:
                   return GetBenefitUiControlInternal(GemsUiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
                default:
                    throw new ArgumentOutOfRangeException(nameof(iconType), iconType, null);
            }
        }

        /// <summary>
        /// Type 0 selects the spin skin. Type 0 at Large gives "skuBoxSpinBig", and any other type
        /// at Default gives "skuBox".
        /// </summary>
        private Task<UiControl> GetSkuBoxUiControl(string uiControlName, int type, BenefitIconUiControlSize iconSize)
        {
            if (type == 0)
            {
                uiControlName += "Spin";
            }
            return GetBenefitUiControlInternal(uiControlName, 0, iconSize == BenefitIconUiControlSize.Large);
        }

        /// <summary>
        /// The third parameter only decides whether "Big" is appended. The suffix is added before
        /// formatting, so a template such as "chest{0}" keeps its placeholder ahead of the suffix.
        /// A non-zero value then fills {0}. A zero value skips formatting and uses the name as it
        /// stands.
        /// </summary>
        private async Task<UiControl> GetBenefitUiControlInternal(string uiControlName, int additionalValue = 0, bool isContest = false)
        {
            // ArgumentNullException is raised for both null and empty names. Because the method is
            // async, the exception surfaces when the task is awaited.
            if (string.IsNullOrEmpty(uiControlName))
            {
                throw new ArgumentNullException(nameof(uiControlName));
            }
            uiControlName = isContest ? uiControlName + LargeIconPostfix : uiControlName;
            if (additionalValue == 0)
            {
                // Zero means no value to insert. A name that still holds "{0}" is therefore passed
                // unformatted.
                return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(uiControlName);
            }
            return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(string.Format(uiControlName, additionalValue));
        }

        /// <summary>
        /// Builds "ticket{id}" and falls back to the ticket with DefaultTicketId. It shares the
        /// download check and the null result of GetBenefitObjectOrDefault.
        /// </summary>
        private async Task<UiControl> GetTicketUiControl(int ticketId)
        {
            var uiControlName = string.Format(TicketUiControlNameTemplate, ticketId);
            var defaultObject = string.Format(TicketUiControlNameTemplate, DefaultTicketId);
            return await GetBenefitObjectOrDefault(uiControlName, defaultObject);
        }

        /// <summary>
        /// The fallback keeps the requested size postfix. A missing "chest7ExtraBig" is retried as
        /// "chest21ExtraBig".
        /// </summary>
        private async Task<UiControl> GetChestUiControlUiControl(int chestId, BenefitIconUiControlSize iconSize)
        {
            var iconSizePostfix = GetIconSizePostfix(iconSize);
            var chestUiControlName = string.Format(ChestUiControlNameTemplate, chestId, iconSizePostfix);
            var defaultObject = string.Format(ChestUiControlNameTemplate, 21, iconSizePostfix);
            return await GetBenefitObjectOrDefault(chestUiControlName, defaultObject);
        }

        /// <summary>
        /// Same pattern as chests, but it goes through GetBoxBenefitObjectOrDefault. Boxes
        /// therefore skip the remote asset download check and never return null for that reason.
        /// </summary>
        private async Task<UiControl> GetBoxUiControlUiControl(int boxId, BenefitIconUiControlSize iconSize)
        {
            var iconSizePostfix = GetIconSizePostfix(iconSize);
            var chestUiControlName = string.Format(BoxUiControlName, boxId, iconSizePostfix);
            var defaultObject = string.Format(BoxUiControlName, 1, iconSizePostfix);
            return await GetBoxBenefitObjectOrDefault(chestUiControlName, defaultObject);
        }

        /// <summary>
        /// Only the size goes into the name: Default gives "CraftingJokerBox" and Large gives
        /// "CraftingJokerBoxBig".
        /// </summary>
        private async Task<UiControl> GetCraftingJokerBoxUiControlAsync(BenefitIconUiControlSize iconSize)
        {
            var iconSizePostfix = GetIconSizePostfix(iconSize);
            return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(string.Format(CraftingJokerBoxUiControlNameTemplate, iconSizePostfix));
        }
       
   
        /// <summary>
        /// Only ContentException triggers the retry with the default name. Any other exception, or
        /// a ContentException from the default itself, reaches the caller.
        /// </summary>
        private async Task<UiControl> GetBoxBenefitObjectOrDefault(string benefitObjectName, string defaultObject)
        {
            try
            {
                return await _uiControlFactory.CreateAndInitializeAsync<BoxBenefitIconUiControl>(benefitObjectName);
            }
            catch (ContentException)
            {
                return await _uiControlFactory.CreateAndInitializeAsync<BoxBenefitIconUiControl>(defaultObject);
            }
        }

        /// <summary>
        /// Returns null without creating anything until the Icons remote assets are downloaded, so
        /// callers of chest and ticket icons must handle null. Once downloaded, a ContentException
        /// on the requested name leads to one retry with the default name.
        /// </summary>
        private async Task<UiControl> GetBenefitObjectOrDefault(string benefitObjectName, string defaultObject)
        {
            if (!_remoteAssetsCommander.IsDownloaded(RemoteAssetsType.Icons))
            {
                return null;
            }
            try
            {
                return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(benefitObjectName);
            }
            catch (ContentException)
            {
                return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(defaultObject);
            }
        }

        /// <summary>
        /// Created by type through the parameterless overload, so no name or size applies.
        /// </summary>
        private async Task<UiControl> GetStampCardBenefitUiControl()
        {
            return await _uiControlFactory.CreateAndInitializeAsync<StampCardBenefitUiControl>();
        }

        private async Task<UiControl> GetExtraFeaturesBenefitUiControl()
        {
            return await _uiControlFactory.CreateAndInitializeAsync<ExtraFeaturesBenefitUiControl>();
        }

        /// <summary>
        /// The size postfix itself is the only name argument. Default size passes an empty string
        /// rather than using the parameterless overload.
        /// </summary>
        private async Task<UiControl> GetMachineFeatureUiControlAsync(BenefitIconUiControlSize iconSize)
        {
            return await _uiControlFactory.CreateAndInitializeAsync<MachineFeatureBenefitIconUiControl>(GetIconSizePostfix(iconSize));
        }

        /// <summary>
        /// The value to display is set on the control after creation, so CreateAndInitializeAsync
        /// must finish first. For example, Large with value 40 and the doubled flag gives
        /// "cookingPointsBigDouble", with Amount 40 and PreviousAmount 20.
        /// </summary>
        private async Task<UiControl> GetCraftPointsBenefitUiControl(BenefitIconUiControlSize iconSize, double additionalValue, bool isDouble)
        {
            var iconSizePostfix = GetIconSizePostfix(iconSize);
            var uiControlName = string.Format(CraftPointsUiControlName, iconSizePostfix);
            if (isDouble)
            {
                // The "Double" suffix goes after the size postfix, not before it.
                uiControlName = uiControlName + "Double";
            }
            var craftPointsBenefitIconUiControl = await _uiControlFactory.CreateAndInitializeAsync<CraftPointsBenefitIconUiControl>(uiControlName);
            craftPointsBenefitIconUiControl.Amount = additionalValue;
            if (isDouble)
            {
                // The previous amount is half the shown amount. An odd value such as 15 gives 7.5,
                // since the division is done in double.
                craftPointsBenefitIconUiControl.PreviousAmount = additionalValue / 2;
            }
            return craftPointsBenefitIconUiControl;
        }

        private async Task<UiControl> GetCraftingBoosterBenefitUiControl(BenefitIconUiControlSize iconSize,double additionalValue = 0)
        {
            var iconSizePostfix = GetIconSizePostfix(iconSize);
            var uiControlName = string.Format(CraftingPointsBoosterUiControlName, iconSizePostfix);
            if (additionalValue != 0)
            {
                // Exactly 1 takes the singular word. For example, 1 gives "1 dish" and 3 gives "3
                // dishes"; the text is the argument given to string.Format.
                var additionalValueString = additionalValue == 1 ? additionalValue + " dish" : additionalValue + " dishes";
                return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(string.Format(uiControlName, additionalValueString));
            }
            return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(uiControlName);
        }

        /// <summary>
        /// Every exception during creation, including content and format errors, is caught here, so
        /// a failed tokens icon comes back as null rather than a faulted task.
        /// </summary>
        private async Task<UiControl> GetTokensUiControlAsync(BenefitIconUiControlSize iconSize,double additionalValue = 0)
        {
            try
            {
                var iconSizePostfix = GetIconSizePostfix(iconSize);
                var uiControlName = string.Format(TokensControlName, iconSizePostfix);
                if (additionalValue == 0)
                {
                    return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(uiControlName);
                }
                // The double is converted with ToString, which uses the current culture. A
                // fractional amount may therefore be formatted with a comma in some locales.
                var additionalValueString = additionalValue.ToString();
                return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(string.Format(uiControlName, additionalValueString));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private async Task<UiControl> GetReelTravelersBoosterUiControlAsync(BenefitIconUiControlSize iconSize)
        {
            var iconSizePostfix = GetIconSizePostfix(iconSize);
            return await _uiControlFactory.CreateAndInitializeAsync<BaseBenefitIconUiControl>(string.Format(ReelTravelersBooster, iconSizePostfix));
        }

        private async Task<UiControl> GetPromotionWheelBenefitUiControl()
        {
            return await _uiControlFactory.CreateAndInitializeAsync<PromotionWheelBenefitIconUiControl>();
        }

        /// <summary>
        /// Only Large and XLarge get a postfix. Default, and any other enum value, map to an empty
        /// string, so templates such as "chest{0}{1}" end right after the id.
        /// </summary>
        private string GetIconSizePostfix(BenefitIconUiControlSize iconSize)
        {
            switch (iconSize)
            {
                case BenefitIconUiControlSize.Large:
                    return LargeIconPostfix;
                case BenefitIconUiControlSize.XLarge:
                    return XLargeIconPostfix;
                default:
                    return string.Empty;
            }
        }

     
        /// <summary>
        /// As with machine features, the size postfix string is the only argument to the factory's
        /// name overload.
        /// </summary>
        private async Task<UiControl> GetBaseGameSkuUiControlAsync(BenefitIconUiControlSize iconSize)
        {
            return await _uiControlFactory.CreateAndInitializeAsync<BaseGameSkuBenefitIconUiControl>(GetIconSizePostfix(iconSize));
        }

        /// <summary>
        /// Created by type through the parameterless overload, so the requested size is not used.
        /// </summary>
        private async Task<UiControl> GetScratchCardBenefitUiControl()
        {
            return await _uiControlFactory.CreateAndInitializeAsync<ScratchCardBenefitIconUiControl>();
        }
    }
}
