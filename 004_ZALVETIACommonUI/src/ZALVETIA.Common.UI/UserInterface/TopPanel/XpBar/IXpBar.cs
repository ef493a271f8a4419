/*
 * Contract for the top-panel XP bar, which is disposable. It reports info and buy-double or
 * buy-triple XP clicks through events and gets a game session through InitializeData. Callers can
 * redraw it and update its promotions, XP mode, max-bet state and multiplier ribbon. The ribbon
 * can be hidden at once or through an awaitable call that takes a token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Promotions.Types;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.UserInfo;

namespace ZALVETIA.Common.UI.UserInterface.TopPanel.XpBar
{
    public interface IXpBar : IDisposable
    {
        DateTime XpMultiplierRibbonEndTime { get; }

        event Action XpMultiplierInfoClicked;

        event Action BuyDoubleXpClick;

        event Action BuyTripleXpClick;

        ContainerNode Node { get; }

        void Redraw();

        void InitializeData(IGameSession gameSession);

        void LoopProgressExperienceAnimation();
        void OnProgressExperienceAnimation();

        ControlNode PromotionsGroupTooltip { get; }

        ControlNode XpMultiplierTooltip { get; }

        void UpdatePromotions(PromotionsGroupInfo promotionsGroupInfo);

        void RemovePromotion(string promotion);


        void UpdateXpMultiplierRibbonTime();

        /// <summary>
        /// The mode and the multiplier feature flag are separate arguments, so each update must
        /// give both.
        /// </summary>
        void UpdateXpAreaState(XpMode xpMode, bool xpMultiplierFeatureIsActive);


        void UpdateProgressState(bool isMaxBetState, XpMode activatedXpMode);


        void MaxBetPromotionSetActive(bool active);

        /// <summary>
        /// The async form takes a token so a caller can cancel it. HideRibbon below has no token
        /// and returns nothing.
        /// </summary>
        Task HideRibbonAsync(CancellationToken token);

        void HideRibbon();

        void ShowRibbon();
    }
}
