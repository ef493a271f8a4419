/*
 * The game's top panel, which also serves as a vault widget and is disposable. It reports taps
 * through parameterless events. The caller drives it: InitializeAsync with a game session and a
 * buy button, then state switches and update methods for coins, gems, inbox, offers, promotions
 * and sale time. It also exposes many holder nodes, such as menu, toaster, button and animation
 * holders, that widgets from other features are placed into.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Promotions.Types;
using ZALVETIA.Common.UI.UserInterface;
using ZALVETIA.Common.UI.UserInterface.TopPanel;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Models;
using Vector2D = Monosyne.Vector2D;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    public interface ITopPanel : IVault2TopPanelWidget, IDisposable
    {
        event Action RewardsClick;

        event Action BackClick;

        event Action OptionsClick;

        event Action AboutClick;

        event Action BuyCoinsClick;

        event Action PersonalOfferClick;

        event Action MenuButtonClick;

        event Action VipBoxClick;

        event Action BalanceRefillClick;

        event Action CoinsBalanceClicked;

        event Action CoinsBonusReadyRibbonClicked;

        ControlNode Menu { get; }

        ContainerNode Node { get; }

        ControlNode XpBarHolder { get; }

        ControlNode StatusBoostTooltip { get; }

        bool JackpotTopPanelVisible { get; set; }

        Task InitializeAsync(
            IGameSession gameSession,
            TopPanelBuyButton buyButton
        );

        void SwitchToState(TopPanelState state);

        /// <summary>
        /// Goes with SetSalesButtonAsset, which takes a web image node to use as the sales button.
        /// </summary>
        bool CustomSaleButtonSupported { get; }

        void SetSalesButtonAsset(WebImageNode button);

        void StartBlink();

        void StopBlink();

        /// <summary>
        /// Coins are passed as a long and gems as a double, so a gem balance can be fractional.
        /// </summary>
        void UpdateCoins(long value);

        void UpdateGems(double value);

        void UpdateInbox();

        void UpdatePersonalOfferState(DateTime expirationTime);

        void UpdatePromotions(StatusBoostInfo statusBoostInfo);

        void SwitchToTrsState(TrsStatusType currentStatus);

        void UpdateSaleTime();

        /// <summary>
        /// Takes the jackpot panel and its button as nodes supplied by the caller.
        /// JackpotTopPanelVisible and the two animation methods below refer to this jackpot panel.
        /// </summary>
        void AddJackpotTopPanel(AbstractNode jpTopPanel, AbstractNode jpButton);

        void JackpotTopPanelAnimationShow();

        void JackpotTopPanelAnimationHide();

        void PlaySound();

        LinearLayoutGroupNode QuestsIndicatorsHolder { get; }
        ContainerNode StdWidgetHolder { get; }

        ControlNode BoostTooltipPlaceholder { get; }

        ControlNode BoostTooltipSwitchHolder { get; }
        ControlNode BoostBuyButtonHolder { get; }

        ContainerNode TournamentsPlaceHolder { get; }

        LinearLayoutGroupNode LobbySidePanelPlaceHolder { get; }
        ControlNode PegasusToasterHolder { get; }

        ControlNode LevelUpToasterHolder { get; }

        LinearLayoutGroupNode PetToasterHolder { get; }

        ContainerNode PetWashMeToasterHolder { get; }

        ControlNode WashMeCoinsUpdateAnimationHolder { get; }

        ContainerNode VipCenterButtonHolder { get; }

        ContainerNode NewsFeedButtonHolder { get; }

        ContainerNode HotShotsButtonHolder { get; }

        ContainerNode CoinsAnimationHolder { get; }

        ContainerNode StoreAndDealHolder { get; }

        ContainerNode BoostModeFxHolder { get; }

        ContainerNode VaultHolder { get; }

        ContainerNode LeftButtonsHolder { get; }

        ContainerNode InboxIconHolder { get; }

        ContainerNode CoinsBonusHolder { get; }

        void UpdateDailyStoreBonus(bool isAvailable);

        /// <summary>
        /// If the caller omits maxCount, it is 99.
        /// </summary>
        void SetVipChatMessagesCount(int count, int maxCount = 99);

        void SwitchMenuBtnToDefaultState();

        /// <summary>
        /// Write-only: callers can set whether the rewards button is hidden but cannot read it
        /// back.
        /// </summary>
        bool TelraniaRewardsButtonHidden { set; }

        /// <summary>
        /// Lets callers check whether the panel is already disposed before they use it.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Awaitable coin shine that takes a cancellation token, so it can be stopped partway
        /// through.
        /// </summary>
        Task ShineCoinsAsync(System.Threading.CancellationToken ctc);

        void ShowNewStorePoRibbon();

        void HideNewStorePoRibbon();

        void SetNewStoreRibbonLeft();

        void SetNewStoreRibbonRight();

        void LobbySidePanelClosed();

        /// <summary>
        /// Enabling and showing the refill button are separate pairs of calls, so its visible and
        /// enabled states are set independently.
        /// </summary>
        void DisableBalanceRefillBtn();
        void EnableBalanceRefillBtn();

        void ShowBalanceRefillBtn();
        void HideBalanceRefillBtn();

        void ShowGemsBalanceArea();
        void HideGemsBalanceArea();
    }
}
