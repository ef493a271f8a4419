/*
 * Drives the slot factory tab button scene object. It resolves child nodes by id, maps the user
 * center states onto tab button events, writes the remaining time, and shows a crate balance in a
 * text bubble. SetBalanceAsync is the asynchronous path: it resets the quantity node and sets the
 * notification from the balance. It then either swaps the bubble text at once or, when the shown
 * number rises, runs a two-phase quantity animation with the text swapped between the phases. Node
 * methods send one named event each and depend on InitializeComponents having run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using ControlNode = Monosyne.Scene.V3.ControlNode;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [SceneResource("UserCenterTabButtons/SlotFactoryIcon/icon.object")]
    public class UserCenterRemoteSlotFactoryTabButton : BaseUserCenterTabButtonUiControl
    {
        /// <summary>
        /// The largest count written as a plain number; anything above it is shown as "99+".
        /// </summary>
        private const int MaxCratesShown = 99;

        #region Nodes

        #region Protected fields

        protected BoundsLayoutElementNode _rootIcon;
        protected ButtonNode _tabButton;
        protected ContainerNode _bgIconHolder;
        protected MultilineBitmapTextNode _titleTxt;
        protected ControlNode _timerStates;
        protected LinearLayoutGroupNode _itemsHolder;
        protected ControlNode _notification;
        protected ControlNode _tooltip;
        protected BitmapTextNode _timer;
        protected ControlNode _quantity;
        protected ContainerNode _tooltipHolder;
        protected BitmapTextNode _textBubble;
        protected SpriteNode _default;
        protected MultilineBitmapTextNode _tooltipText;

        #endregion

        #region Public properties

        protected override ButtonNode Button => _tabButton;
        /// <summary>
        /// Container under the tab button, exposed so other code can place the icon image in it.
        /// </summary>
        public ContainerNode ImageHolder => _bgIconHolder;

        #endregion

        #endregion

        #region Class constructors

        public UserCenterRemoteSlotFactoryTabButton(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        #region IUserCenterTabbButtonUiControl

        /// <summary>
        /// Locked and disabled both send "DisTxt", so they share one look.
        /// </summary>
        public override void SetStateReady()
        {
            TabButton_Up();
        }

        public override void SetStateLoading()
        {
            TabButton_Loading();
        }

        public override void SetStateLocked()
        {
            TabButton_DisTxt();
        }

        public override void SetStateMaintenance()
        {
            TabButton_MaintenanceTxt();
        }

        public override void SetStateDisabled()
        {
            TabButton_DisTxt();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Truncated TotalHours, padded to at least two digits, then minutes and seconds from the
        /// components. For example, 2 h 5 min 9 s gives "02:05:09" and 30 h gives "30:00:00".
        /// </summary>
        public void SetTime(TimeSpan leftTime)
        {
            _timer.TextRenderer.Text =
                $"{(long) leftTime.TotalHours:00}:" + leftTime.ToString("mm\\:ss");
        }

        /// <summary>
        /// Suppose the bubble shows "3". A balance of 5 parses as higher, so the animation plays,
        /// while a balance of 2 or 3 sets the text directly. A balance of 0 or less puts the
        /// notification in its default state but still writes the number, for example "0".
        /// </summary>
        public async Task SetBalanceAsync(int cratesBalance, CancellationToken cancellationToken)
        {
            // Returns the quantity node to its static state before a new text or animation is
            // applied.
            Quantity_Static();
            if (cratesBalance > 0)
            {
                Notification_On();
            }
            else
            {
                Notification_Default();
            }

            // For example, 99 becomes "99" and 100 becomes "99+".
            var cratesBalanceString = cratesBalance <= MaxCratesShown ? cratesBalance.ToString() : $"{MaxCratesShown}+";

            // The animation needs the current text to parse as an int. "99+" or an empty bubble
            // fails the parse, so a rise from a capped value is written without animation.
            if (int.TryParse(_textBubble.TextRenderer.Text, out var currentValue) && currentValue < cratesBalance)
            {
                // The same token is passed both to the animation and to WithCancellation around
                // it.
                await PlayNotificationAnimationAsync(cratesBalanceString, cancellationToken)
                    .WithCancellation(cancellationToken);
            }
            else
            {
                _textBubble.ChangeText(cratesBalanceString);
            }
        }

        /// <summary>
        /// Awaits the posted "startAnim" event, swaps the text so the new value appears between the
        /// phases, then awaits "endAnim". The caller has already capped the string.
        /// </summary>
        private async Task PlayNotificationAnimationAsync(string cratesBalance, CancellationToken token)
        {
            await _quantity.PostStateMachineEventAsync("startAnim", token).WithCancellation(token);
            _textBubble.ChangeText(cratesBalance);
            await _quantity.PostStateMachineEventAsync("endAnim", token);
        }


        #endregion

        #region States

        /// <summary>
        /// Event names for the state machines below. The methods pass matching literals rather than
        /// these constants.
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
            public const string Static = "static";
            public const string StartAnim = "startAnim";
            public const string EndAnim = "endAnim";
            public const string Empty = "empty";
        }

        /// <summary>
        /// Each method sends one event without waiting. Quantity_StartAnim and Quantity_EndAnim
        /// send the same events as the balance animation but do not await them.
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

        public void Quantity_Static()
        {
            _quantity.StateMachine.SendEvent("static");
        }

        public void Quantity_StartAnim()
        {
            _quantity.StateMachine.SendEvent("startAnim");
        }

        public void Quantity_EndAnim()
        {
            _quantity.StateMachine.SendEvent("endAnim");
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
        /// Lookups go top down: quantity under notification, textBubble under quantity, the tooltip
        /// sprite and text under tooltipHolder. Base initialization comes last.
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
            _quantity = _notification.FindById<ControlNode>("quantity");
            _tooltipHolder = _tooltip.FindById<ContainerNode>("tooltipHolder");
            _textBubble = _quantity.FindById<BitmapTextNode>("textBubble");
            _default = _tooltipHolder.FindById<SpriteNode>("default");
            _tooltipText = _tooltipHolder.FindById<MultilineBitmapTextNode>("tooltipText");

            base.InitializeComponents();
        }

        #endregion
    }
}
