/*
 * Creates benefit icon controls asynchronously, one method per benefit kind, each returning a
 * UiControl task. Most methods take the values for their kind, such as amounts, multipliers, or
 * chest and box type, rareness and counts. GetExternalBonusGameControlAsync instead takes an
 * existing Task<UiControl>.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.PromotionWheel;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons
{
    public interface IBenefitIconUiController
    {
        Task<UiControl> GetCommonIconControlAsync(BenefitIconType iconType);
        Task<UiControl> GetChestIconControlAsync(int chestType, int chestRareness, int chestItemsCount);
        Task<UiControl> GetBoxIconControlAsync(int boxType, int boxRareness, int boxItemsCount, int boxItemsTotalCount);
        Task<UiControl> GetScapesBoxIconControlAsync(int type, int minValue);
        Task<UiControl> GetStatusPointsIconControlAsync(int statusPoints);
        Task<UiControl> GetXpMultiplierIconControlAsync(int multiplier);
        Task<UiControl> GetExtraPicksIconControlAsync(int picksAmount);
        Task<UiControl> GetStampCardIconControlAsync(StampCardBenefitStatus status);
        Task<UiControl> GetExtraFeaturesControlAsync(ExtraFeaturesBenefitParameters parameters);
        Task<UiControl> GetPromotionWheelIconControlAsync(IList<IPromotionWheelBenefitInfo> info);
        /// <summary>
        /// Takes a long, while picks, tiles and status points take an int.
        /// </summary>
        Task<UiControl> GetTreatPointsIconControlAsync(long amount);
        Task<UiControl> GetStdTilesIconControlAsync(int amount);
        /// <summary>
        /// The duration is in milliseconds as a long; for example, one hour is 3,600,000.
        /// </summary>
        Task<UiControl> GetCraftingBoosterIconControlAsync(BenefitIconType iconType, long durationInMillis);
        Task<UiControl> GetTokensIconControlAsync(long amount);
        /// <summary>
        /// Receives the dynamic-asset load as a Task rather than its result, so the caller need not
        /// await it first.
        /// </summary>
        Task<UiControl> GetExternalBonusGameControlAsync(Task<UiControl> dynamicAssetsTask);
        Task<UiControl> GetGoldenWheelIconControlAsync();
    }
}
