/*
 * Builds the on-screen control for one reward by switching on its RewardType and asking the
 * injected control factory to create and initialize the matching control type. Most types share
 * one path: it creates a generic benefit item by a resource name from the constants below and
 * hands it the reward, the single-reward flag and the color mode. Cashback, chests, crafting
 * boxes, promo codes and the match-pairs reward each have their own helper. Two feature flags
 * steer the match-pairs reward: one picks which named item is created, and the other rewrites its
 * amount text afterwards.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.RewardItems;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;

using ZALVETIA.Common.UI.Model.Reward;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using Slots.Common.RewardsCommon;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory
{
    public class BenefitRewardItemsUiControlFactory : IBenefitRewardItemsUiControlFactory
    {
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IFeaturesChecker _featuresChecker;

        /// <summary>
        /// These names are passed to the control factory to choose which variant of the generic
        /// benefit item is created.
        /// </summary>
        private const string CoinsReward = "coins";
        private const string CraftingBoxReward = "box";
        private const string MegaBonusReward = "megaBonus";
        private const string BoostModeReward = "boostMode";
        private const string ExpressLobbyBonusReward = "expressLobbyBonus";
        private const string DoubleFriendGiftsReward = "doubleFriendGifts";
        private const string TripleFriendGiftsReward = "tripleFriendGifts";
        private const string DoubleXpReward = "doubleXp";
        private const string TripleXpReward = "tripleXp";
        private const string QuadXpReward = "quadXp";
        private const string ExtraKeyReward = "extraKey";
        private const string ExtraPicksReward = "extraPick";
        private const string ExtraWaterReward = "extraWater";
        private const string ExtraMailReward = "extraMail";
        private const string UpgradeGrandPrize = "upgradedBoardPrize";

        public BenefitRewardItemsUiControlFactory(
            IUiControlFactory uiControlFactory,
            IFeaturesChecker featuresChecker
            )
        {
            // Both dependencies are stored as given, with no null check here.
            _uiControlFactory = uiControlFactory;
            _featuresChecker = featuresChecker;
        }
        
        /// <summary>
        /// Creates the plus-sign control, asked for by the name "plus".
        /// </summary>
        public async Task<LayoutElementUiControl> GetPlusRewardSeparator()
        {
            return await _uiControlFactory.CreateAndInitializeAsync<BenefitRewardPlusUiControl>("plus");
        }
        
        /// <summary>
        /// Returns null when the reward type matches no case, because result starts as null and
        /// there is no default branch. Only Coins forwards isSingleReward; every other case leaves
        /// the helper's default of false. Collectibles, CraftingBox, ExtraWater and PromoCode do
        /// not pass colorMode on.
        /// </summary>
        public async Task<LayoutElementUiControl> GetBenefitIconUiControl(RewardInfo rewardInfo, bool isSingleReward = false, RewardColorMode colorMode = RewardColorMode.Light)
        {
            LayoutElementUiControl result = null;
            
            switch (rewardInfo.RewardType)
            {
                case RewardType.Coins:
                    result = await GetBenefitRewardInternal(rewardInfo, CoinsReward, isSingleReward, colorMode);
                    break;
                case RewardType.DoubleXp:
                    result = await GetBenefitRewardInternal(rewardInfo, DoubleXpReward, colorMode: colorMode);
                    break;
                case RewardType.TripleXp:
                    result = await GetBenefitRewardInternal(rewardInfo, TripleXpReward, colorMode: colorMode);
                    break;
                case RewardType.QuadXp:
                    result = await GetBenefitRewardInternal(rewardInfo, QuadXpReward, colorMode: colorMode);
                    break;
                case RewardType.ExpressBonus:
                    result = await GetBenefitRewardInternal(rewardInfo, ExpressLobbyBonusReward, colorMode: colorMode);
                    break;
                case RewardType.DoubleGifts:
                    result = await GetBenefitRewardInternal(rewardInfo, DoubleFriendGiftsReward, colorMode: colorMode);
                    break;
                case RewardType.TripleGifts:
                    result = await GetBenefitRewardInternal(rewardInfo, TripleFriendGiftsReward, colorMode: colorMode);
                    break;
                case RewardType.Cashback:
                    // Cashback uses its own control type, created without a resource name.
                    result = await GetCashbackRewardInternal(rewardInfo, colorMode);
                    break;
                case RewardType.MegaBonus:
                    result = await GetBenefitRewardInternal(rewardInfo, MegaBonusReward, colorMode: colorMode);
                    break;
                case RewardType.Collectibles:
                    result = await GetChestRewardInternalAsync(rewardInfo);
                    break;
                case RewardType.CraftingBox:
                    result = await GetCraftingBoxRewardInternalAsync(rewardInfo);
                    break;
                case RewardType.ExtraPicks:
                    result = await GetBenefitRewardInternal(rewardInfo, ExtraPicksReward, colorMode: colorMode);
                    break;
                case RewardType.ExtraWater:
                    result = await GetMatchPairsRewardInternal(rewardInfo);
                    break;
                case RewardType.UpgradeGrandPrize:
                    result = await GetBenefitRewardInternal(rewardInfo, UpgradeGrandPrize, colorMode: colorMode);
                    break;
                // Both boost types share the same named item.
                case RewardType.BoostMe:
                case RewardType.Boost:
                    result = await GetBenefitRewardInternal(rewardInfo, BoostModeReward, colorMode: colorMode);
                    break;
                case RewardType.PromoCode:
                    result = await GetPromoCodeRewardInternalAsync(rewardInfo);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Creates the generic item by name, then initializes it with the reward data. Because of
        /// the await, Initialize runs only after the created control has been returned.
        /// </summary>
        private async Task<LayoutElementUiControl> GetBenefitRewardInternal(RewardInfo rewardInfo, string name, bool isSingleReward = false, RewardColorMode colorMode = RewardColorMode.Light)
        {
            var icon = await _uiControlFactory.CreateAndInitializeAsync<BenefitRewardItemBaseUiControl>(name);
            icon.Initialize(rewardInfo, isSingleReward, colorMode);

            return icon;
        }

        private async Task<LayoutElementUiControl> GetCashbackRewardInternal(RewardInfo rewardInfo, RewardColorMode colorMode = RewardColorMode.Light)
        {
            var icon = await _uiControlFactory.CreateAndInitializeAsync<CashbackBenefitRewardItemUiControl>();
            icon.Initialize(rewardInfo, colorMode);

            return icon;
        }

        private async Task<LayoutElementUiControl> GetChestRewardInternalAsync(RewardInfo rewardInfo)
        {
            var item = await _uiControlFactory.CreateAndInitializeAsync<ChestBenefitRewardItemUiControl>();
            // A reward without chest info falls back to the Regular chest type instead of
            // dereferencing null.
            await item.InitializeAsync(BenefitIconType.Chest, rewardInfo.ChestInfo?.Type ?? SlotChestType.Regular);

            return item;
        }

        private async Task<LayoutElementUiControl> GetCraftingBoxRewardInternalAsync(RewardInfo rewardInfo)
        {
            var item = await _uiControlFactory.CreateAndInitializeAsync<BoxBenefitRewardItemUiControl>();
            // In the same way, missing box info falls back to CollectibleBox.
            await item.InitializeAsync(BenefitIconType.CraftingBox, rewardInfo.BoxBenefitInfo?.Type ?? SlotBoxType.CollectibleBox);

            return item;
        }

        private async Task<LayoutElementUiControl> GetPromoCodeRewardInternalAsync(RewardInfo rewardInfo)
        {
            var icon = await _uiControlFactory.CreateAndInitializeAsync<PromoCodeBenefitRewardItemUiControl>();
            icon.Initialize(rewardInfo);

            return icon;
        }

        private async Task<LayoutElementUiControl> GetMatchPairsRewardInternal(RewardInfo rewardInfo)
        {
            // With MatchPairBenefitsV2 enabled the item is created under ExtraWaterReward's name;
            // otherwise it is created under ExtraMailReward's name.
            var name = _featuresChecker.IsEnabled(FeatureType.MatchPairBenefitsV2)
                ? ExtraWaterReward
                : ExtraMailReward;

            var icon = await _uiControlFactory.CreateAndInitializeAsync<BenefitRewardItemBaseUiControl>(name);
            // Always uses false and Light, whatever the caller passed to GetBenefitIconUiControl.
            icon.Initialize(rewardInfo, false, RewardColorMode.Light);
            // This flag is checked separately from the first one, so the express-mail text can be
            // applied to either named item.
            if(_featuresChecker.IsEnabled(FeatureType.MatchPairsExpressMailBoosts))
            {
                // Runs after Initialize, so this amount text is the last one this method writes.
                SetExpressMailRewardTxt(icon, rewardInfo);
            }
            return icon;
        }

        private void SetExpressMailRewardTxt(BenefitRewardItemBaseUiControl item, RewardInfo rewardInfo)
        {
            // The plural suffix is used only for values above 1. Value 3 gives "3 EXPRESS MAILS",
            // while 1 gives "1 EXPRESS MAIL" and 0 gives "0 EXPRESS MAIL".
            var quantity = rewardInfo.Value > 1 ? " EXPRESS MAILS" : " EXPRESS MAIL";
            item.SetAmount(rewardInfo.Value + quantity);
        }
    }
}
