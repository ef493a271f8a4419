using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    /// <summary>
    /// Represents a UI control for the vault button.
    /// </summary>
    [SceneResource("LobbyCustomization/Top/vault.object", AsyncStates.None)]
    public class Vault2ButtonUiControl : UiControl, IVault2TopPanelWidget
    {
        /// <summary>
        /// Gets or sets the current vault timer appearance state.
        /// </summary>
        public string VaultTimerAppearanceState { get; set; } = string.Empty;

        #region States
        /// <summary>
        ///
        ///     `defaultStatic` state occurs at the very beginning. Ribbon has default static view.
        ///
        ///     `maintenance` state occurs when the maintenance is on.
        ///
        ///     `locked` state occurs if the device doesn't have level high enough in order to access the vault.
        ///                  Ribbon has a lock icon displayed on it.
        ///
        ///     `idle` state the default state when there are no new coins to collect, the vault is not full and it has its static view.
        ///
        ///     `flyingCoins` state occurs when the user has gained coins in the vault.
        ///
        ///     `full` state occurs when the vault reached it's max capacity.
        ///
        ///     `hide` state the default state where the ribbon is not visible at all.
        ///
        ///     `sale` state occurs for a limited time after the coin sale promotion is won. The collected coins have times 2 value.
        ///
        ///     `superSized` state occurs for a limited time after the winner has collected all the vault coins
        ///                  and the had won the distribution event taking place in the super sized vault promotion.
        ///
        ///     `kickstart` state occurs when the vault ribbon displays kick start promotion.
        ///
        ///     `hideTimer` state the default state thus hides timer.
        ///
        ///     `introTimer` state thus shows timer.
        ///
        ///     `staticTimer` state thus shows timer in its static view.
        ///
        ///     `moveUp` state the timer context moves up when showed on top of the hide screen.
        ///
        ///     `moveDown` state the timer context moves down when showed when the users enters Lobby.
        ///
        ///     `outroTimer` state the transition state when the timer stops due to the vault being collected
        ///                 or due to the promotion expiration is no longer valid.
        ///
        ///     `empty` state the default state thus the tooltip is hidden.
        ///
        ///     `status` state displays the coins and offers the user can expect based upon the bet made
        ///             while collecting the vault.
        ///
        ///     `unlockFor` state displays the means to that the user can play to vault and collect coins
        ///                 and the auto button to open shop window according the above action.
        ///
        ///     `maxedOut` state displays status state with time left until the vault refill.
        ///
        ///     `untilReset` state variation in the maxedOut state, displays status state with time left until the vault refill.
        ///
        ///     `introTooltip` the animated state when the tooltip is showed.
        ///
        ///     `staticTooltip` state the default state thus the tooltip is showed not animated.
        ///
        ///     `outroTooltip` the animated state when the tooltip is hidden.
        ///
        ///     `hideTooltip` state the abstract state thus the tooltip is hidden.
        ///
        ///     `up` state left to people click somewhere on timer.
        ///
        ///     `hours` state represents showing total time in hours and minuets.
        ///
        ///     `days` state represents showing total time in hours and minutes once passed 24 hours will return to hours state.
        /// 
        /// </summary>
        public static class States
        {
            public const string DefaultStatic = "defaultStatic";
            public const string Maintenance = "maintenance";
            public const string Locked = "locked";
            public const string Idle = "Idle";
            public const string FlyingCoins = "flyingCoins";
            public const string Full = "full";
            public const string Hide = "hide";
            public const string Sale = "sale";
            public const string SuperSized = "superSized";
            public const string Kickstart = "kickstart";
            public const string HideTimer = "hideTimer";
            public const string IntroTimer = "introTimer";
            public const string StaticTimer = "staticTimer";
            public const string MoveUp = "moveUp";
            public const string MoveDown = "moveDown";
            public const string OutroTimer = "outroTimer";
            public const string Empty = "empty";
            public const string Status = "status";
            public const string UnlockFor = "unlockFor";
            public const string MaxedOut = "maxedOut";
            public const string UntilReset = "untilReset";
            public const string IntroTooltip = "introTooltip";
            public const string StaticTooltip = "staticTooltip";
            public const string OutroTooltip = "outroTooltip";
            public const string HideTooltip = "hideTooltip";
            public const string Up = "up";
            public const string Hours = "hours";
            public const string Days = "days";
        }
        
        #endregion

        protected ControlNode _vaultStates;
        protected ControlNode _vaultRibbonStates;
        protected ControlNode _vaultTimerStates;
        protected ControlNode _vaultTooltipContentStates;
        protected ButtonNode _vaultRibbonBtn;
        protected ButtonNode _vaultBtn;
        protected RenderStatesNode _timerHolder;
        protected ControlNode _vaultTooltipStates;
        protected MultilineBitmapTextNode _unlockLevel;
        protected MultilineBitmapTextNode _moreCoinsValue;
        protected MultilineBitmapTextNode _kickstartValue;
        protected BitmapTextNode _coinsAmount;
        protected ButtonNode _unlockForBtn;
        protected ControlNode _timerStates;
        protected BitmapTextNode _unlockForValue;
        protected ContainerNode _timerStatestimerHolder;

        public Vault2ButtonUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public ControlNode Vault2InitialTooltip { get; }
        public ControlNode Vault2PromotionTooltip { get; }
        public ControlNode Vault2LockedTooltipPlaceholder { get; }

        public ButtonNode Vault2Button => _vaultBtn;
        public ButtonNode Vault2IndicatorButton => _vaultRibbonBtn;
        public RenderStatesNode Vault2TimerHolder => _timerHolder;
        public bool VaultTimerShouldBeShownAsSmall { get; set; }

        /// <summary>
        /// Sets the state of the Vault2 widget based on the provided parameters.
        /// </summary>
        /// <param name="isMaintenance">Indicates if the device is undergoing maintenance.</param>
        /// <param name="isMaxedOut">Indicates if the Vault2 widget has reached its maximum value.</param>
        /// <param name="isResourceAvailable">Indicates if the resource for the Vault2 widget is available.</param>
        /// <param name="isFeatureOpened">Indicates if the feature for the Vault2 widget is open.</param>
        /// <param name="balanceIncreased">Indicates if the balance for the Vault2 widget has increased.</param>
        /// <param name="isInitialState">Indicates if it is the initial state for the Vault2 widget.</param>
        public void SetVault2WidgetState(bool isMaintenance, bool isMaxedOut, bool isResourceAvailable, bool isFeatureOpened, bool balanceIncreased = false, bool isInitialState = false)
        {
            if (isMaintenance)
            {
                VaultStates_Maintenance();
                return;
            }

            if (!isFeatureOpened)
            {
                VaultStates_Locked();
                return;
            }

            if (!isResourceAvailable)
            {
                VaultStates_DefaultStatic();
                return;
            }

            if (isMaxedOut)
            {
                VaultStates_Full();
                return;
            }

            if (isInitialState)
            {
                VaultStates_Idle();
                return;
            }

            if (balanceIncreased)
            {
                VaultStates_FlyingCoins();
                return;
            }

            VaultStates_DefaultStatic();
        }

        /// <summary>
        /// Shows the vault timer based on the current vault timer appearance state.
        /// </summary>
        public void ShowVaultTimer()
        {
            if (VaultTimerShouldBeShownAsSmall && VaultTimerAppearanceState != States.MoveUp)
            {
                VaultTimerStates_MoveUp();
                VaultTimerAppearanceState = States.MoveUp;
                return;
            }

            if (VaultTimerAppearanceState != States.IntroTimer && VaultTimerAppearanceState != States.StaticTimer)
            {
                VaultTimerStates_IntroTimer();
                VaultTimerAppearanceState = States.IntroTimer;
                return;
            }

            if (VaultTimerAppearanceState != States.StaticTimer)
            {
                VaultTimerStates_StaticTimer();
                VaultTimerAppearanceState = States.StaticTimer;
            }
        }

        /// <summary>
        /// Hides the vault timer if it is not already hidden.
        /// </summary>
        public void HideVaultTimer()
        {
            if (VaultTimerAppearanceState == string.Empty) return;

            VaultTimerAppearanceState = string.Empty;
            VaultTimerStates_OutroTimer();
        }

        /// <summary>
        /// Shows the vault timer animation.
        /// </summary>
        public void ShowVaultTimerAnimation()
        {
            if (VaultTimerShouldBeShownAsSmall)
            {
                VaultTimerStates_MoveUp();
                VaultTimerAppearanceState = States.MoveUp;
                return;
            }

            VaultTimerStates_MoveDown();
            VaultTimerAppearanceState = States.MoveDown;
        }

        public void SetVaultTimerDays(int days)
        {
        }

        public void SetVaultTimerTime(int hours, int minutes)
        {
        }

        /// <summary>
        ///     `defaultStatic` state occurs at the very beginning. Ribbon has default static view.
        ///
        /// </summary>
        public void VaultStates_DefaultStatic()
        {
            _vaultStates.StateMachine.SendEvent(States.DefaultStatic);
        }

        /// <summary>
        ///     `maintenance` state occurs when the maintenance is on.
        /// </summary>
        public void VaultStates_Maintenance()
        {
            _vaultStates.StateMachine.SendEvent(States.Maintenance);
        }

        /// <summary>
        ///     `locked` state - It transitions to the Locked state occurs if the device doesn't have level
        ///     high enough in order to access the vault.Ribbon has a lock icon displayed on it.
        ///
        /// </summary>
        public void VaultStates_Locked()
        {
            _vaultStates.StateMachine.SendEvent(States.Locked);
        }

        /// <summary>
        ///     `idle` state the default state when there are no new coins to collect, the vault is not
        ///     full and it has its static view.
        ///
        /// </summary>
        public void VaultStates_Idle()
        {
            _vaultStates.StateMachine.SendEvent(States.Idle);
        }

        /// <summary>
        ///     `flyingCoins` state - It transitions to the Idle state occurs when the user has gained coins in the vault.
        ///
        ///
        /// </summary>
        public void VaultStates_FlyingCoins()
        {
            _vaultStates.StateMachine.SendEvent(States.FlyingCoins);
        }

        /// <summary>
        ///     `full` state occurs when the vault reached it's max capacity.
        /// </summary>
        public void VaultStates_Full()
        {
            _vaultStates.StateMachine.SendEvent(States.Full);
        }

        /// <summary>
        ///         `hide` state the default state where the ribbon is not visible at all.
        /// </summary>
        public void VaultRibbonStates_Hide()
        {
            _vaultRibbonStates.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        ///     `sale` state occurs for a limited time after the coin sale promotion is won. The collected coins have times 2 value.
        ///
        ///
        /// </summary>
        public void VaultRibbonStates_Sale()
        {
            _vaultRibbonStates.StateMachine.SendEvent(States.Sale);
        }

        /// <summary>
        ///     `superSized` state occurs for a limited time after the winner has collected all the vault coins
        ///                  and the had won the distribution event taking place in the super sized vault promotion.
        ///
        /// </summary>
        public void VaultRibbonStates_SuperSized()
        {
            _vaultRibbonStates.StateMachine.SendEvent(States.SuperSized);
        }

        /// <summary>
        ///     `kickstart` state occurs when the vault ribbon displays kick start promotion.
        /// </summary>
        public void VaultRibbonStates_Kickstart()
        {
            _vaultRibbonStates.StateMachine.SendEvent(States.Kickstart);

        }

        /// <summary>
        ///     `hideTimer` state the default state thus hides timer.
        ///
        ///
        /// </summary>
        public void VaultTimerStates_HideTimer()
        {
            _vaultTimerStates.StateMachine.SendEvent(States.HideTimer);
        }

        /// <summary>
        ///     `introTimer` state thus shows timer.
        ///
        ///
        /// </summary>
        public void VaultTimerStates_IntroTimer()
        {
            _vaultTimerStates.StateMachine.SendEvent(States.IntroTimer);
        }

        /// <summary>
        ///     `staticTimer` state thus shows timer in its static view.
        ///
        ///
        /// </summary>
        public void VaultTimerStates_StaticTimer()
        {
            _vaultTimerStates.StateMachine.SendEvent(States.StaticTimer);
        }

        /// <summary>
        ///     `moveUp` state the timer context moves up when showed on top of the hide screen.
        ///
        ///
        /// </summary>
        public void VaultTimerStates_MoveUp()
        {
            _vaultTimerStates.StateMachine.SendEvent(States.MoveUp);
        }

        /// <summary>
        ///     `moveDown` state the timer context moves down when showed when the users enters Lobby.
        ///
        ///
        /// </summary>
        public void VaultTimerStates_MoveDown()
        {
            _vaultTimerStates.StateMachine.SendEvent(States.MoveDown);
        }

        /// <summary>
        ///     `outroTimer` state the transition state when the timer stops due to the vault being
        ///                 collected or due to the promotion expiration is no longer valid.
        /// </summary>
        public void VaultTimerStates_OutroTimer()
        {
            _vaultTimerStates.StateMachine.SendEvent(States.OutroTimer);
        }

        /// <summary>
        ///     `empty` state the default state thus the tooltip is hidden.
        ///
        ///
        /// </summary>
        public void VaultTooltipContentStates_Empty()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.Empty);
        }

        /// <summary>
        ///     `locked` state displays 3 variatons of the locked tooltip depending on the current level of the user
        ///
        ///
        /// </summary>
        public void VaultTooltipContentStates_Locked()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.Locked);
        }

        public void VaultTooltipContentStates_Sale()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.Sale);
        }

        public void VaultTooltipContentStates_SuperSized()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.SuperSized);
        }

        public void VaultTooltipContentStates_Kickstart()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.Kickstart);
        }

        /// <summary>
        ///     `status` state displays the coins and offers the user can expect based upon the bet made
        ///             while collecting the vault.
        /// </summary>
        public void VaultTooltipContentStates_Status()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.Status);
        }

        /// <summary>
        ///     `unlockFor` state displays the means to that the user can play to vault and collect coins
        ///                 and the auto button to open shop window according the above action.
        /// </summary>
        public void VaultTooltipContentStates_UnlockFor()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.UnlockFor);
        }

        /// <summary>
        ///     `maxedOut` state displays status state with time left until the vault refill
        /// </summary>
        public void VaultTooltipContentStates_MaxedOut()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.MaxedOut);
        }

        /// <summary>
        ///     `untilReset` state variation in the maxedOut state, displays status state with time left until the vault refill.
        /// </summary>
        public void VaultTooltipContentStates_UntilReset()
        {
            _vaultTooltipContentStates.StateMachine.SendEvent(States.UntilReset);
        }

        /// <summary>
        ///     `introTooltip` the animated state when the tooltip is showed.
        ///
        ///
        /// </summary>
        public void VaultTooltipStates_IntroTooltip()
        {
            _vaultTooltipStates.StateMachine.SendEvent(States.IntroTooltip);
        }

        /// <summary>
        ///     `staticTooltip` state the default state thus the tooltip is showed not animated.
        ///
        ///
        /// </summary>
        public void VaultTooltipStates_StaticTooltip()
        {
            _vaultTooltipStates.StateMachine.SendEvent(States.StaticTooltip);
        }

        /// <summary>
        ///     `outroTooltip` the animated state when the tooltip is hidden.
        ///
        ///
        /// </summary>
        public void VaultTooltipStates_OutroTooltip()
        {
            _vaultTooltipStates.StateMachine.SendEvent(States.OutroTooltip);
        }

        /// <summary>
        ///     `hideTooltip` state the abstract state thus the tooltip is hidden.
        ///
        /// </summary>
        public void VaultTooltipStates_HideTooltip()
        {
            _vaultTooltipStates.StateMachine.SendEvent(States.HideTooltip);
        }

        /// <summary>
        ///     `up` state left to people click somewhere on timer.
        /// </summary>
        public void UnlockForBtn_Up()
        {
            _unlockForBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        ///     `hours` state represents showing total time in hours and minuets.
        ///
        ///
        /// </summary>
        public void TimerStates_Hours()
        {
            _timerStates.StateMachine.SendEvent(States.Hours);
        }

        /// <summary>
        ///     `days` state represents showing total time in hours and minutes once
        ///             passed 24 hours will return to hours state.
        ///
        /// </summary>
        public void TimerStates_Days()
        {
            _timerStates.StateMachine.SendEvent(States.Days);
        }


        public void VaultRibbonBtn_Up()
        {
            _vaultRibbonBtn.StateMachine.SendEvent(States.Up);
        }

        public void VaultBtn_Up()
        {
            _vaultBtn.StateMachine.SendEvent(States.Up);
        }
        protected override void InitializeComponents()
        {
            _vaultStates = _sceneObject.FindById<ControlNode>("vaultStates");
            _vaultRibbonStates = _sceneObject.FindById<ControlNode>("vaultRibbonStates");
            _vaultTimerStates = _sceneObject.FindById<ControlNode>("vaultTimerStates");
            _vaultTooltipContentStates = _sceneObject.FindById<ControlNode>("vaultTooltipContentStates");
            _vaultRibbonBtn = _sceneObject.FindById<ButtonNode>("vaultRibbonBtn");
            _vaultBtn = _sceneObject.FindById<ButtonNode>("vaultBtn");
            _timerHolder = _vaultTimerStates.FindById<RenderStatesNode>("timerHolder");
            _vaultTooltipStates = _vaultTooltipContentStates.FindById<ControlNode>("vaultTooltipStates");
            _unlockLevel = _vaultTooltipStates.FindById<MultilineBitmapTextNode>("UnlockLevel");
            _moreCoinsValue = _vaultTooltipStates.FindById<MultilineBitmapTextNode>("moreCoinsValue");
            _kickstartValue = _vaultTooltipStates.FindById<MultilineBitmapTextNode>("kickstartValue");
            _coinsAmount = _vaultTooltipStates.FindById<BitmapTextNode>("coinsAmount");
            _unlockForBtn = _vaultTooltipStates.FindById<ButtonNode>("unlockForBtn");
            _timerStates = _vaultTooltipStates.FindById<ControlNode>("timerStates");
            _unlockForValue = _unlockForBtn.FindById<BitmapTextNode>("unlockForValue");
            _timerStatestimerHolder = _timerStates.FindById<ContainerNode>("timerHolder");
            base.InitializeComponents();
        }
    }
}
