/*
 * Controls one row of the lobby side panel: a layout element whose statesRow node contains eleven
 * child nodes driven through their state machines, plus text nodes for counters, timer digits and
 * the button label. InitializeComponents resolves the whole tree by id, parents before children.
 * OnInitialize then hooks the row's button so clicks surface as ClickEvent, until Dispose unhooks
 * it. The higher-level setters combine one or two single-event methods, and UpdateTime picks an
 * hourly or daily timer layout and fills its digits.
 */
using System;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.LobbySidePanel
{
    [NotUniquePerMoment(12)]
    [SceneResource("SidePanel/Panel/tabRow.object", AsyncStates.LoadingAtStart)]
    public class LobbySidePanelMenuItemUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// These string values equal the event literals sent by the methods below. One name can
        /// serve several machines: default goes to eight different nodes, and red, orange and blue
        /// go to both color nodes.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string On = "on";
            public const string Off = "off";
            public const string Default = "default";
            public const string ShowBubble = "showBubble";
            public const string Active = "active";
            public const string Unactive = "unactive";
            public const string Disabled = "disabled";
            public const string Hourly = "hourly";
            public const string Daily = "daily";
            public const string Regular = "regular";
            public const string Red = "red";
            public const string Orange = "orange";
            public const string Blue = "blue";
            public const string StopAnim = "stop_anim";
            public const string AnimIconShow = "animIconShow";
            public const string LightningShow = "lightningShow";
            public const string LightningRegular = "lightningRegular";
            public const string White = "white";
            public const string TopText = "topText";
            public const string Dis = "dis";
            public const string Black = "black";
            public const string Up = "up";
            public const string AnimBtn = "animBtn";
            public const string Lock = "lock";
            public const string Unlock = "unlock";
            public const string Maintenance = "maintenance";
            public const string ShowBoobleOnIcon = "showBoobleOnIcon";
        }
        
        /// <summary>
        /// These node references are filled by InitializeComponents and stay null until it runs, so
        /// every setter and event method below assumes it has already run.
        /// </summary>
        protected ControlNode _statesRow;
        protected ControlNode _delimiterStates;
        protected ControlNode _containerBubble;
        protected ControlNode _iconMachine;
        protected ControlNode _timerMachine;
        protected ControlNode _lightningMachine;
        protected ControlNode _textMachine;
        protected ControlNode _animBtnMachine;
        protected ControlNode _loadingStates;
        protected ControlNode _lockMachine;
        protected ControlNode _maintenanceStates;
        protected ControlNode _bubbleOverIcon;
        protected ContainerNode _tooltipHolder;
        protected BitmapTextNode _counter;
        protected ColorCorrectionNode _activeHolder;
        protected ContainerNode _unactiveHolder;
        protected ControlNode _hourlyColor;
        protected ControlNode _dailyColor;
        protected ContainerNode _lightning;
        protected ButtonNode _containBtn;
        protected SpriteNode _main_lock;
        protected BitmapTextNode _counterOnIcon;
        protected BitmapTextNode _hourlyHours;
        protected BitmapTextNode _hourlyMinutes;
        protected BitmapTextNode _hourlySeconds;
        protected ControlNode _dots;
        protected BitmapTextNode _dailyDays;
        protected BitmapTextNode _dailyHours;
        protected ControlNode _dotsDily;
        protected BitmapTextNode _textBtn;

        /// <summary>
        /// These properties hand out the live nodes, so callers that change them act on the same
        /// nodes the state methods drive. IconHolder exposes the color correction node typed as a
        /// container.
        /// </summary>
        public ButtonNode Button => _containBtn;
        public ContainerNode MessagesBubble => _containerBubble;
        public BitmapTextNode MessagesText => _counter;
        public ContainerNode IconHolder => _activeHolder;
        public ContainerNode TooltipHolder => _tooltipHolder;
        /// <summary>
        /// Key and SidePanelFeatureState are stored here for callers; nothing in this class reads
        /// them.
        /// </summary>
        public string Key { get; set; }
        public event Action ClickEvent;
        /// <summary>
        /// Updated only by SetButtonText, so it holds the last text passed there rather than
        /// anything else later written to the label node.
        /// </summary>
        public string ButtonName { get; private set; }
        public LobbySidePanelFeatureState SidePanelFeatureState { get; set; }

        public LobbySidePanelMenuItemUiControl(BoundsLayoutElementNode root) : base(root)
        {
        }

        public void SetButtonText(string text)
        {
            _textBtn.TextRenderer.Text = text;
            ButtonName = text;
        }

        /// <summary>
        /// Unlocking sends default rather than unlock; the unlock event is reachable only through
        /// LockMachine_Unlock.
        /// </summary>
        public void SetLockedState(bool locked)
        {
            if (locked) LockMachine_Lock();
            else LockMachine_Default();
        }

        /// <summary>
        /// Touches only the icon and text machines, so the lock, loading and maintenance states
        /// keep their current values.
        /// </summary>
        public void SetDisabledState()
        {
            IconMachine_Disabled();
            TextMachine_Dis();
        }

        public void SetLoading(bool enable)
        {
            if (enable) LoadingStates_Active();
            else LoadingStates_Default();
        }

        /// <summary>
        /// Also sets the icon active. Nothing here leaves maintenance except a direct
        /// MaintenanceStates_Default call.
        /// </summary>
        public void SetMaintenanceState()
        {
            IconMachine_Active();
            MaintenanceStates_Maintenance();
        }

        /// <summary>
        /// Enabling also switches the text to white, but disabling only moves the icon to unactive
        /// and leaves the text machine in its current state.
        /// </summary>
        public void SetActiveState(bool enable)
        {
            if (enable)
            {
                IconMachine_Active();
                TextMachine_White();
            }
            else
                IconMachine_Unactive();
        }

        /// <summary>
        /// Changes only the bubble state; the last count stays in the counterOnIcon text node.
        /// </summary>
        public void RemoveNotification()
        {
            BubbleOverIcon_Default();
        }

        /// <summary>
        /// The amount is shown exactly as given, with no numeric cap like the 99+ rule in
        /// BubbleNotificationsUiControl. It is written to counterOnIcon, not to the counter node
        /// exposed as MessagesText.
        /// </summary>
        public void SetNotification(string amount)
        {
            BubbleOverIcon_ShowBoobleOnIcon();
            _counterOnIcon.TextRenderer.Text = amount;
        }

        /// <summary>
        /// Subscribes after the base call and relies on _containBtn already being resolved; a null
        /// button here would throw.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _containBtn.Clicked += OnClickEvent;
        }

        /// <summary>
        /// The null-conditional invoke means a click with no subscribers is ignored.
        /// </summary>
        void OnClickEvent() => ClickEvent?.Invoke();

        /// <summary>
        /// Switches to the daily layout only when whole hours exceed 48. For example, 53.5 hours
        /// gives days 2 and hours 53 % 24 = 5, shown as 2d and 5h, while exactly 48 hours stays
        /// hourly. The hourly branch prints total hours rather than the hours component, so 30h 5m
        /// 9s shows 30, 05 and 09. The color and dot machines are left to the caller.
        /// </summary>
        public void UpdateTime(TimeSpan timeSpan)
        {
            if ((int) timeSpan.TotalHours > 48)
            {
                TimerMachine_Daily();
                int days = (int)timeSpan.TotalDays;
                int hours = (int)timeSpan.TotalHours % 24;
                    
                _dailyDays.TextRenderer.Text = $"{days}d";
                _dailyHours.TextRenderer.Text = $"{hours}h";
            }
            else
            {
                TimerMachine_Hourly();
                _hourlyHours.TextRenderer.Text = $"{(int)timeSpan.TotalHours:00}"; 
                _hourlyMinutes.TextRenderer.Text = $"{timeSpan.Minutes:00}";
                _hourlySeconds.TextRenderer.Text = $"{timeSpan.Seconds:00}";
            }
        }

        /// <summary>
        /// Unhooks the click handler before base disposal, so the button no longer forwards clicks
        /// into this control's ClickEvent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _containBtn.Clicked -= OnClickEvent;
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Each method below sends one fixed event to one node's state machine without checking the
        /// current state, so whether the transition applies is up to that machine.
        /// </summary>
        public void StatesRow_Show()
        {
            _statesRow.StateMachine.SendEvent("show");
        }

        public void StatesRow_Hide()
        {
            _statesRow.StateMachine.SendEvent("hide");
        }

        public void DelimiterStates_On()
        {
            _delimiterStates.StateMachine.SendEvent("on");
        }

        public void DelimiterStates_Off()
        {
            _delimiterStates.StateMachine.SendEvent("off");
        }

        public void ContainerBubble_Default()
        {
            _containerBubble.StateMachine.SendEvent("default");
        }

        public void ContainerBubble_ShowBubble()
        {
            _containerBubble.StateMachine.SendEvent("showBubble");
        }

        /// <summary>
        /// Active is also sent by SetMaintenanceState and by SetActiveState(true).
        /// </summary>
        public void IconMachine_Active()
        {
            _iconMachine.StateMachine.SendEvent("active");
        }

        public void IconMachine_Unactive()
        {
            _iconMachine.StateMachine.SendEvent("unactive");
        }

        public void IconMachine_Disabled()
        {
            _iconMachine.StateMachine.SendEvent("disabled");
        }

        public void TimerMachine_Default()
        {
            _timerMachine.StateMachine.SendEvent("default");
        }

        public void TimerMachine_Hourly()
        {
            _timerMachine.StateMachine.SendEvent("hourly");
        }

        public void TimerMachine_Daily()
        {
            _timerMachine.StateMachine.SendEvent("daily");
        }

        /// <summary>
        /// HourlyColor is the parent of the three digit nodes that UpdateTime writes in its hourly
        /// branch. Its color events are sent separately from UpdateTime.
        /// </summary>
        public void HourlyColor_Regular()
        {
            _hourlyColor.StateMachine.SendEvent("regular");
        }

        public void HourlyColor_Red()
        {
            _hourlyColor.StateMachine.SendEvent("red");
        }

        public void HourlyColor_Orange()
        {
            _hourlyColor.StateMachine.SendEvent("orange");
        }

        public void HourlyColor_Blue()
        {
            _hourlyColor.StateMachine.SendEvent("blue");
        }

        public void Dots_Active()
        {
            _dots.StateMachine.SendEvent("active");
        }

        public void Dots_StopAnim()
        {
            _dots.StateMachine.SendEvent("stop_anim");
        }

        public void DailyColor_Regular()
        {
            _dailyColor.StateMachine.SendEvent("regular");
        }

        public void DailyColor_Red()
        {
            _dailyColor.StateMachine.SendEvent("red");
        }

        public void DailyColor_Orange()
        {
            _dailyColor.StateMachine.SendEvent("orange");
        }

        public void DailyColor_Blue()
        {
            _dailyColor.StateMachine.SendEvent("blue");
        }

        /// <summary>
        /// Drives the separator node found under DailyColor, the daily counterpart of Dots_Active.
        /// </summary>
        public void DotsDily_Active()
        {
            _dotsDily.StateMachine.SendEvent("active");
        }

        public void DotsDily_StopAnim()
        {
            _dotsDily.StateMachine.SendEvent("stop_anim");
        }

        public void LightningMachine_Default()
        {
            _lightningMachine.StateMachine.SendEvent("default");
        }

        public void LightningMachine_AnimIconShow()
        {
            _lightningMachine.StateMachine.SendEvent("animIconShow");
        }

        public void LightningMachine_LightningShow()
        {
            _lightningMachine.StateMachine.SendEvent("lightningShow");
        }

        public void LightningMachine_LightningRegular()
        {
            _lightningMachine.StateMachine.SendEvent("lightningRegular");
        }

        public void TextMachine_White()
        {
            _textMachine.StateMachine.SendEvent("white");
        }

        public void TextMachine_TopText()
        {
            _textMachine.StateMachine.SendEvent("topText");
        }

        public void TextMachine_Dis()
        {
            _textMachine.StateMachine.SendEvent("dis");
        }

        public void TextMachine_Black()
        {
            _textMachine.StateMachine.SendEvent("black");
        }

        /// <summary>
        /// Unlike the others, this event goes to the button node's own state machine rather than to
        /// one of the ControlNodes.
        /// </summary>
        public void ContainBtn_Up()
        {
            _containBtn.StateMachine.SendEvent("up");
        }

        public void AnimBtnMachine_Default()
        {
            _animBtnMachine.StateMachine.SendEvent("default");
        }

        public void AnimBtnMachine_AnimBtn()
        {
            _animBtnMachine.StateMachine.SendEvent("animBtn");
        }

        public void LoadingStates_Default()
        {
            _loadingStates.StateMachine.SendEvent("default");
        }

        public void LoadingStates_Active()
        {
            _loadingStates.StateMachine.SendEvent("active");
        }

        public void LockMachine_Default()
        {
            _lockMachine.StateMachine.SendEvent("default");
        }

        public void LockMachine_Lock()
        {
            _lockMachine.StateMachine.SendEvent("lock");
        }

        public void LockMachine_Unlock()
        {
            _lockMachine.StateMachine.SendEvent("unlock");
        }

        public void MaintenanceStates_Default()
        {
            _maintenanceStates.StateMachine.SendEvent("default");
        }

        public void MaintenanceStates_Maintenance()
        {
            _maintenanceStates.StateMachine.SendEvent("maintenance");
        }

        public void BubbleOverIcon_Default()
        {
            _bubbleOverIcon.StateMachine.SendEvent("default");
        }

        public void BubbleOverIcon_ShowBoobleOnIcon()
        {
            _bubbleOverIcon.StateMachine.SendEvent("showBoobleOnIcon");
        }

        /// <summary>
        /// Lookup order matters because each child is searched under a parent field assigned on an
        /// earlier line, such as counterOnIcon under bubbleOverIcon and textBtn under containBtn.
        /// Moving a line above its parent would leave the lookup with a null receiver.
        /// </summary>
        protected override void InitializeComponents()
        {
            _statesRow = _sceneObject.FindById<ControlNode>("statesRow");
            _delimiterStates = _statesRow.FindById<ControlNode>("delimiterStates");
            _containerBubble = _statesRow.FindById<ControlNode>("containerBubble");
            _iconMachine = _statesRow.FindById<ControlNode>("iconMachine");
            _timerMachine = _statesRow.FindById<ControlNode>("timerMachine");
            _lightningMachine = _statesRow.FindById<ControlNode>("lightningMachine");
            _textMachine = _statesRow.FindById<ControlNode>("textMachine");
            _animBtnMachine = _statesRow.FindById<ControlNode>("animBtnMachine");
            _loadingStates = _statesRow.FindById<ControlNode>("loadingStates");
            _lockMachine = _statesRow.FindById<ControlNode>("lockMachine");
            _maintenanceStates = _statesRow.FindById<ControlNode>("maintenanceStates");
            _bubbleOverIcon = _statesRow.FindById<ControlNode>("bubbleOverIcon");
            _tooltipHolder = _statesRow.FindById<ContainerNode>("tooltipHolder");
            _counter = _containerBubble.FindById<BitmapTextNode>("counter");
            _activeHolder = _iconMachine.FindById<ColorCorrectionNode>("activeHolder");
            _unactiveHolder = _iconMachine.FindById<ContainerNode>("unactiveHolder");
            _hourlyColor = _timerMachine.FindById<ControlNode>("HourlyColor");
            _dailyColor = _timerMachine.FindById<ControlNode>("DailyColor");
            _lightning = _lightningMachine.FindById<ContainerNode>("lightning");
            _containBtn = _textMachine.FindById<ButtonNode>("containBtn");
            _main_lock = _lockMachine.FindById<SpriteNode>("main_lock");
            _counterOnIcon = _bubbleOverIcon.FindById<BitmapTextNode>("counterOnIcon");
            _hourlyHours = _hourlyColor.FindById<BitmapTextNode>("HourlyHours");
            _hourlyMinutes = _hourlyColor.FindById<BitmapTextNode>("HourlyMinutes");
            _hourlySeconds = _hourlyColor.FindById<BitmapTextNode>("HourlySeconds");
            _dots = _hourlyColor.FindById<ControlNode>("dots");
            _dailyDays = _dailyColor.FindById<BitmapTextNode>("DailyDays");
            _dailyHours = _dailyColor.FindById<BitmapTextNode>("DailyHours");
            _dotsDily = _dailyColor.FindById<ControlNode>("dotsDily");
            _textBtn = _containBtn.FindById<BitmapTextNode>("textBtn");
            
            base.InitializeComponents();
        }
    }
}
