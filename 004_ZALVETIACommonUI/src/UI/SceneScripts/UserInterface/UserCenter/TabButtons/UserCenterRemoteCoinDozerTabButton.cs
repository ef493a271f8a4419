/*
 * Controls the coin dozer tab button, which, besides the button states, shows a countdown timer, a
 * chips counter and a tooltip. InitializeComponents resolves the node tree from rootIcon down.
 * Each group of methods sends string events to one node's state machine: the tab button,
 * timerStates, notification or tooltip. SetTime and SetChips write text directly, and SetChips
 * also switches the notification state from the amount. Base state setters map onto TabButton_
 * methods, with Disabled and Locked sending the same event.
 */
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [SceneResource("UserCenterTabButtons/CoinDozerIcon/icon.object")]
    public class UserCenterRemoteCoinDozerTabButton : BaseUserCenterTabButtonUiControl
    {
        /// <summary>
        /// Shared event names for four state machines. Hide and Show are used by both timerStates
        /// and tooltip, Empty only by tooltip, and Default, On and Disable only by notification.
        /// </summary>
        public static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DisTxt = "DisTxt";
            public const string DisNoTxt = "DisNoTxt";
            public const string MaintenanceTxt = "maintenanceTxt";
            public const string MaintenanceNoTxt = "maintenanceNoTxt";
            public const string Loading = "Loading";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Default = "default";
            public const string On = "on";
            public const string Disable = "disable";
            public const string Empty = "empty";
        }

        /// <summary>
        /// Largest chips amount written as a plain number; anything larger is shown as "99+".
        /// </summary>
        private const int MaxChipsItems = 99;

        protected BoundsLayoutElementNode _rootIcon;

        protected ButtonNode _tabButton;
        protected ContainerNode _bgIconHolder;
        protected MultilineBitmapTextNode _titleTxt;
        protected ControlNode _timerStates;
        protected LinearLayoutGroupNode _itemsHolder;
        protected ControlNode _notification;
        protected ControlNode _tooltip;
        protected BitmapTextNode _timer;
        protected BitmapTextNode _itemsAmount;
        protected ContainerNode _tooltipHolder;
        protected SpriteNode _default;

        public UserCenterRemoteCoinDozerTabButton(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Exposes bgIconHolder so callers can place background content in the button.
        /// </summary>
        protected override ButtonNode Button => _tabButton;
        public ContainerNode ImageHolder => _bgIconHolder;

        public override void SetStateLoading()
        {
            TabButton_Loading();
        }

        public override void SetStateMaintenance()
        {
            TabButton_MaintenanceTxt();
        }

        public override void SetStateLocked()
        {
            TabButton_DisTxt();
        }

        public override void SetStateReady()
        {
            TabButton_Up();
        }

        public override void SetStateDisabled()
        {
            // Disabled sends DisTxt, the same event as SetStateLocked.
            TabButton_DisTxt();
        }

        public void SetTime(System.TimeSpan leftTime)
        {
            // Hours come from the truncated TotalHours, so they are not wrapped at 24 and are
            // padded to at least two digits. Minutes and seconds use the TimeSpan custom format
            // with an escaped colon. For example, 1 day 2 h 3 min 4 s gives "26:03:04", and 5 min
            // 7 s gives "00:05:07".
            _timer.TextRenderer.Text = $"{(long) leftTime.TotalHours:00}:{leftTime:mm\\:ss}";
        }

        public void SetChips(long chipsAmount)
        {
            // Any positive amount switches the notification to On, and zero or less switches it to
            // Default.
            if (chipsAmount > 0)
            {
                Notification_On();
            }
            else
            {
                Notification_Default();
            }

            // For example, 42 gives "42", 99 gives "99", 150 gives "99+", and 0 gives "0" while
            // the notification is in Default.
            _itemsAmount.TextRenderer.Text = chipsAmount <= MaxChipsItems ? chipsAmount.ToString() : $"{MaxChipsItems}+";
        }
        
        #region Tab Button
        public void TabButton_NoSoundHover()
        {
            _tabButton.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void TabButton_YesSoundHover()
        {
            _tabButton.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void TabButton_Up()
        {
            _tabButton.StateMachine.SendEvent(States.Up);
        }

        public void TabButton_DisTxt()
        {
            _tabButton.StateMachine.SendEvent(States.DisTxt);
        }

        public void TabButton_DisNoTxt()
        {
            _tabButton.StateMachine.SendEvent(States.DisNoTxt);
        }

        public void TabButton_MaintenanceTxt()
        {
            _tabButton.StateMachine.SendEvent(States.MaintenanceTxt);
        }

        public void TabButton_MaintenanceNoTxt()
        {
            _tabButton.StateMachine.SendEvent(States.MaintenanceNoTxt);
        }

        public void TabButton_Loading()
        {
            _tabButton.StateMachine.SendEvent(States.Loading);
        }
        #endregion

        #region Timer States
        /// <summary>
        /// These change only the timerStates node's state; SetTime must be called separately to
        /// update the shown time.
        /// </summary>
        public void TimerStates_Hide()
        {
            _timerStates.StateMachine.SendEvent(States.Hide);
        }

        public void TimerStates_Show()
        {
            _timerStates.StateMachine.SendEvent(States.Show);
        }
        #endregion

        #region Notification
        public void Notification_Default()
        {
            _notification.StateMachine.SendEvent(States.Default);
        }

        public void Notification_On()
        {
            _notification.StateMachine.SendEvent(States.On);
        }

        public void Notification_Disable()
        {
            _notification.StateMachine.SendEvent(States.Disable);
        }
        #endregion

        #region Tooltip
        public void Tooltip_Empty()
        {
            _tooltip.StateMachine.SendEvent(States.Empty);
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent(States.Show);
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent(States.Hide);
        }
        #endregion

        /// <summary>
        /// Each lookup searches inside an earlier node: _timer inside timerStates, _itemsAmount
        /// inside notification and _default inside tooltipHolder. Each parent must therefore be
        /// found before its child, and base initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rootIcon = _sceneObject.FindById<BoundsLayoutElementNode>("rootIcon");
            _tabButton = _rootIcon.FindById<ButtonNode>("TabButton");
            _bgIconHolder = _tabButton.FindById<ContainerNode>("bgIconHolder");
            _titleTxt = _tabButton.FindById<MultilineBitmapTextNode>("titleTxt");
            _timerStates = _tabButton.FindById<ControlNode>("timerStates");
            _itemsHolder = _tabButton.FindById<LinearLayoutGroupNode>("itemsHolder");
            _notification = _tabButton.FindById<ControlNode>("notification");
            _tooltip = _tabButton.FindById<ControlNode>("tooltip");
            _timer = _timerStates.FindById<BitmapTextNode>("timer");
            _itemsAmount = _notification.FindById<BitmapTextNode>("itemsAmount");
            _tooltipHolder = _tooltip.FindById<ContainerNode>("tooltipHolder");
            _default = _tooltipHolder.FindById<SpriteNode>("default");

            base.InitializeComponents();
        }
    }
}
