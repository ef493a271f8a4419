/*
 * Describes the buy-coins popup, which returns a bool. It exposes holder nodes for boosts, promo
 * codes, the daily bonus, the stamp card and tooltips, loads its background from a URL through an
 * image helper, and raises events for the buy button and the total reward.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Factory;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Images;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups
{
    public interface IBuyCoinsPopup:IPopupV3<bool>
    {
        event Action TotalRewardClicked;
        event Action BuyButtonClicked;
        ControlNode BoostHolder { get; }
        ControlNode BoostTooltipHolder { get; }
        ControlNode PromocodeHolder { get; }
        ControlNode StoreDailyBonusHolder { get; }
        ControlNode StampCardHolder { get; }
        ControlNode AreYouSureHolder { get; }
        ControlNode TotalRewardTooltipHolder { get; }
        ControlNode GiftsTooltipHolder { get; }
        
        List<ControlNode> LinesList { get; }
        
        ContainerNode EnergyBoostHolder { get; }
        string RewardPercent { set; }
        string Level { get; set; }
        
        // methods
        Task<bool> LoadBackgroundAsync(LoadImageHelper loadImageHelper, string backgroundUrl);

        /// <summary>
        /// Turns the total reward area on using two state strings, the user level and a reward
        /// percent; SetTotalRewardDisabled turns it off.
        /// </summary>
        void SetTotalRewardEnabled(string toStateString, string stateToString, string userLevel, string rewardPercent);

        void SetTotalRewardDisabled();
        
        void DisableCloseButton();
    }
}
