/*
 * Drives a user center tab button scene object loaded from the resource named in the attribute.
 * Calls from the owning screen become named events on the state machines of its child nodes.
 * InitializeComponents resolves every child node by id, each search scoped to a parent that is
 * already resolved, and then calls the base. OnInitialize relies on those fields: it wires the
 * tooltip's end-of-animation event and sets the icon background to its cup state. After that,
 * callers switch the badge, timer and tooltip visuals and push the remaining time into the timer
 * text.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using ControlNode = Monosyne.Scene.V3.ControlNode;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [SceneResource("UserCenterTabButtons/LegionsIcon/icon.object")]
    public class UserCenterRemoteLegionsTabButton : BaseUserCenterTabButtonUiControl
    {
        #region Events fields

        /// <summary>
        /// Raised each time the tooltip node reports the "showAnimationHasEnded" event, through the
        /// filter added in OnInitialize. It carries no arguments.
        /// </summary>
        public event Action TooltipAnimationFinished;

        #endregion

        #region Nodes

        #region Protected fields

        protected BoundsLayoutElementNode _rootIcon;
        protected ButtonNode _tabButton;
        protected ControlNode _iconBgHolder;
        protected MultilineBitmapTextNode _titleTxt;
        protected ControlNode _timerStates;
        protected LinearLayoutGroupNode _itemsHolder;
        protected ControlNode _notification;
        protected ControlNode _tooltip;
        protected SpriteNode _default;
        protected ControlNode _holderBadgeStates;
        protected BitmapTextNode _timer;
        protected BitmapTextNode _itemsAmount;
        protected ContainerNode _tooltipHolder;
        protected ContainerNode _badgeHolder;
        protected SpriteNode _tooltipHolderdefault;

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Exposes the container under the badge states node so other code can place badge content
        /// in it. It stays null until InitializeComponents has run.
        /// </summary>
        public ContainerNode BadgeHolder => _badgeHolder;

        #endregion

        /// <summary>
        /// Hands the tab button node resolved in InitializeComponents to the base class.
        /// </summary>
        protected override ButtonNode Button => _tabButton;

        #region Class constructors

        public UserCenterRemoteLegionsTabButton(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base initialization runs first. The filter then turns the tooltip node's
        /// "showAnimationHasEnded" event into TooltipAnimationFinished, and the icon background
        /// starts as a cup. _tooltip and _iconBgHolder must already be resolved, or these calls
        /// dereference null.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _tooltip.EventFilters.Add(
                new EventFilterByEventName("showAnimationHasEnded", () =>
                {
                    TooltipAnimationFinished?.Invoke();
                }));
            IconBgHolder_Cup();
        }

        /// <summary>
        /// Moves the icon background node to its badge state. SetDefaultBadge acts on a different
        /// node, so it does not undo this.
        /// </summary>
        public void SetLegionsBadge()
        {
            IconBgHolder_Badge();
        }

        /// <summary>
        /// Sends "showDefault" to the badge states node nested inside the icon background. The icon
        /// background itself keeps its current state.
        /// </summary>
        public void SetDefaultBadge()
        {
            HolderBadgeStates_ShowDefault();
        }

        /// <summary>
        /// Showing and hiding change only the timer states node. The digits come from
        /// UpdateLegionsTimer.
        /// </summary>
        public void ShowLegionsTimer()
        {
            TimerStates_Show();
        }

        public void HideLegionsTimer()
        {
            TimerStates_Hide();
        }

        /// <summary>
        /// Hours come from TotalHours truncated to a whole number, so days fold into the hour
        /// field, which can grow past two digits. Minutes and seconds come from the TimeSpan
        /// components, and the escaped colon is a literal. For example, 1 day 2 h 3 min 4 s has
        /// TotalHours 26.05 and is written as "26:03:04".
        /// </summary>
        public void UpdateLegionsTimer(TimeSpan leftTime)
        {
            _timer.TextRenderer.Text =
                $"{(long) leftTime.TotalHours:00}:" + leftTime.ToString("mm\\:ss");
        }

        /// <summary>
        /// Once the tooltip's show animation ends, TooltipAnimationFinished fires through the
        /// filter from OnInitialize.
        /// </summary>
        public void ShowTooltip()
        {
            Tooltip_Show();
        }

        #endregion

        #region IUserCenterTabbButtonUiControl

        /// <summary>
        /// The interface states map onto tab button events. Locked and disabled both send "DisTxt",
        /// so they look the same.
        /// </summary>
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
            TabButton_DisTxt();
        }

        #endregion

        #region States

        /// <summary>
        /// Names of the state machine events used below. The methods pass equal string literals
        /// rather than these constants, so a change to one has to be repeated in the other.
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
            public const string Cup = "cup";
            public const string Badge = "badge";
            public const string Badges = "badges";
            public const string ShowDefault = "showDefault";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Default = "default";
            public const string On = "on";
            public const string Disable = "disable";
            public const string Empty = "empty";
        }

        /// <summary>
        /// Each method from here sends one event to one child node's state machine and waits for
        /// nothing.
        /// </summary>
        public void TabButton_NoSoundHover()
        {
            _tabButton.StateMachine.SendEvent("noSoundHover");
        }

        public void TabButton_YesSoundHover()
        {
            _tabButton.StateMachine.SendEvent("yesSoundHover");
        }

        public void TabButton_Up()
        {
            _tabButton.StateMachine.SendEvent("up");
        }

        public void TabButton_DisTxt()
        {
            _tabButton.StateMachine.SendEvent("DisTxt");
        }

        public void TabButton_DisNoTxt()
        {
            _tabButton.StateMachine.SendEvent("DisNoTxt");
        }

        public void TabButton_MaintenanceTxt()
        {
            _tabButton.StateMachine.SendEvent("maintenanceTxt");
        }

        public void TabButton_MaintenanceNoTxt()
        {
            _tabButton.StateMachine.SendEvent("maintenanceNoTxt");
        }

        public void TabButton_Loading()
        {
            _tabButton.StateMachine.SendEvent("Loading");
        }

        public void IconBgHolder_Cup()
        {
            _iconBgHolder.StateMachine.SendEvent("cup");
        }

        public void IconBgHolder_Badge()
        {
            _iconBgHolder.StateMachine.SendEvent("badge");
        }

        public void HolderBadgeStates_Badges()
        {
            _holderBadgeStates.StateMachine.SendEvent("badges");
        }

        public void HolderBadgeStates_ShowDefault()
        {
            _holderBadgeStates.StateMachine.SendEvent("showDefault");
        }

        public void TimerStates_Hide()
        {
            _timerStates.StateMachine.SendEvent("hide");
        }

        public void TimerStates_Show()
        {
            _timerStates.StateMachine.SendEvent("show");
        }

        public void Notification_Default()
        {
            _notification.StateMachine.SendEvent("default");
        }

        public void Notification_On()
        {
            _notification.StateMachine.SendEvent("on");
        }

        public void Notification_Disable()
        {
            _notification.StateMachine.SendEvent("disable");
        }

        public void Tooltip_Empty()
        {
            _tooltip.StateMachine.SendEvent("empty");
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent("show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent("hide");
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Lookups go top down: rootIcon from the scene object, TabButton inside it, then each
        /// deeper node inside its resolved parent, so the order of these lines matters. The two
        /// "default" sprites share an id and are told apart only by the parent searched. Base
        /// initialization runs after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rootIcon = _sceneObject.FindById<BoundsLayoutElementNode>("rootIcon");
            _tabButton = _rootIcon.FindById<ButtonNode>("TabButton");
            _iconBgHolder = _tabButton.FindById<ControlNode>("IconBgHolder");
            _titleTxt = _tabButton.FindById<MultilineBitmapTextNode>("titleTxt");
            _timerStates = _tabButton.FindById<ControlNode>("timerStates");
            _itemsHolder = _tabButton.FindById<LinearLayoutGroupNode>("itemsHolder");
            _notification = _tabButton.FindById<ControlNode>("notification");
            _tooltip = _tabButton.FindById<ControlNode>("tooltip");
            _default = _iconBgHolder.FindById<SpriteNode>("default");
            _holderBadgeStates = _iconBgHolder.FindById<ControlNode>("holderBadgeStates");
            _timer = _timerStates.FindById<BitmapTextNode>("timer");
            _itemsAmount = _notification.FindById<BitmapTextNode>("itemsAmount");
            _tooltipHolder = _tooltip.FindById<ContainerNode>("tooltipHolder");
            _badgeHolder = _holderBadgeStates.FindById<ContainerNode>("badgeHolder");
            _tooltipHolderdefault = _tooltipHolder.FindById<SpriteNode>("default");

            base.InitializeComponents();
        }

        #endregion
    }
}
