/*
 * Contract for the daily bonus screen, which yields a Unit result. Show receives the bonus info
 * response and current user info, and Update is driven with GameTime. FinishWithSegmentAsync
 * completes a spin with win info, while SpinBtnClicked, BonusCollected and Canceled report user
 * actions.
 */
using ZALVETIA.Common.Model.DailyBonus;
using Monosyne;
using Slots.Common.API.Model.DailyBonus;
using Slots.Common.Entities.Lobby.UserInfo;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.DailyBonus
{
    public interface IDailyBonusScreen : IContentViewWithResult<Unit>
    {
        event Action SpinBtnClicked;

        event Action BonusCollected;

        event Action Canceled;

        void Show(DailyBonusInfoResponse dailyBonusInfo, ICurrentUserInfo userInfo);

        void Update(GameTime time);

        Task FinishWithSegmentAsync(DailyBonusWinInfo winInfo);

        bool BibIndicatorVisible { get; set; }

        /// <summary>
        /// Write-only property, so callers can set the mode but cannot read it back.
        /// </summary>
        bool IsStatusBenefitsMode { set; }

        /// <summary>
        /// Bonus amounts, counts and percent are long, while the multiplier is int.
        /// </summary>
        void SetScoreBarValues(
            long dailyBonusAmount,
            long friendsBonusAmount,
            long friendsCount,
            long houseBonusAmount,
            long housePercent,
            int multiplier,
            long totalWinAmount);
    }
}
