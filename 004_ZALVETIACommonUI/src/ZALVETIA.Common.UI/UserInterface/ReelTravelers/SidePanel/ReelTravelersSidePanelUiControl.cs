/*
 * Drives the side progression panel: it looks up named nodes in its scene object, turns button
 * clicks into events, wraps the milestone list in a scroll area when it overflows, and formats the
 * booster and remaining-time countdowns. Visual changes go through each node's state machine, with
 * the States constants used as event names. InitializeComponents fills the fields; OnInitialize
 * then records the milestone list's parent and wires the buttons. InitScroll can be called again,
 * because it first undoes any earlier scroll area. Callers push new data through
 * UpdateBoosterState, UpdateBoosterTime, UpdateRemainingTime and SetLogoImage.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Palace;
using Monosyne;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.SidePanel
{
    [SceneResource("ReelTravelers/ProgressionPanel/progressionPanel.object")]
    public class ReelTravelersSidePanelUiControl : UiControl
    {
        #region events
        /// <summary>
        /// Raised with each SwipeEvent captured by the scroll area; it is only raised while
        /// InitScroll has built a scroll area.
        /// </summary>
        public event Action<Event> ScrollAreaScroll;
        /// <summary>
        /// Raised by both the logo button and the route button.
        /// </summary>
        public event Action OpenFeatureClick;
        /// <summary>
        /// Raised by both the activate button and the boost button.
        /// </summary>
        public event Action BoosterClick;
        public event Action HideClick;

        #endregion

        #region fields
        
        /// <summary>
        /// Every field is assigned only in InitializeComponents, by id lookup, and each nested
        /// lookup searches the node found just before it. A missing id in the scene therefore shows
        /// up when a field is first used.
        /// </summary>
        protected ControlNode _closeButtonAnimation;
        protected ControlNode _timerTop;
        protected ControlNode _logo;
        protected ControlNode _itemContainerHolder;
        protected ControlNode _buttonActivate;
        protected ControlNode _swipeSound;
        protected ButtonNode _closePanelBtn;
        protected ControlNode _claimFx;
        protected ControlNode _counter;
        protected ControlNode _areaUnderLogo;
        protected ButtonNode _logoBtn;
        protected LinearLayoutGroupNode _itemContainer;
        protected BitmapTextNode _buttonTimerSec;
        protected BitmapTextNode _buttonTimerMin;
        protected BitmapTextNode _buttonTimerHour;
        protected ControlNode _buttonStates;
        protected RenderStatesNode _flying_into;
        protected BitmapTextNode _counterText;
        protected ButtonNode _routeBtn;
        protected ControlNode _timerStates;
        protected ContainerNode _logoHolder;
        protected ButtonNode _activateBtn;
        protected ButtonNode _boostBtn;
        protected ControlNode _boostEffect;
        protected BitmapTextNode _hour;
        protected BitmapTextNode _min;
        protected BitmapTextNode _sec;
        protected BitmapTextNode _dayText;
        #endregion
        #region properties
        
        /// <summary>
        /// The milestone list itself; InitScroll moves this node between its original parent and
        /// the scroll area.
        /// </summary>
        public LinearLayoutGroupNode MilestonesLayoutHolder { get { return _itemContainer; } }
        /// <summary>
        /// The list's parent as captured in OnInitialize, before any reparenting. The list and the
        /// scroll area are always re-added here.
        /// </summary>
        private ContainerNode MilestoneLayoutOwner { get; set; }

        /// <summary>
        /// Null until InitScroll finds overflow, and reset to null by RemoveScrollArea.
        /// </summary>
        public ScrollAreaNode ScrollArea { get; private set; }

        public BitmapTextNode CounterText
        {
            get { return _counterText; }
        }
        #endregion

        #region states

        /// <summary>
        /// Event names sent to the node state machines; a call only has an effect if the node's
        /// state machine in the scene knows that name.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
        
            public const string Up = "up";
            public const string Dis = "dis";
        
            public const string Empty = "empty";
            public const string Animation = "animation";
        
            public const string WithoutCounter = "withoutCounter";
            public const string Appear = "appear";
            public const string StaticCounter = "staticCounter";
            public const string Adding = "adding";
            public const string Disappear = "disappear";
        
            public const string RouteButton = "route_button";
            public const string Timer = "timer";
        
            public const string Time = "time";
            public const string Day = "day";
        
            public const string Intro = "intro";   
            public const string ShowTimer = "showTimer";   
            public const string HideTimer = "hideTimer";   
        
            public const string Activate = "activate";
            public const string Boost = "boost";
            public const string Unavailable = "unavailable";
        
            public const string Off = "off";   
            public const string On = "on";
        }

        #endregion

        public ReelTravelersSidePanelUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #region methods
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Must run before the first InitScroll, which is the only thing that moves the list
            // away from this parent. InitScroll called before OnInitialize would find
            // MilestoneLayoutOwner still null.
            MilestoneLayoutOwner = (MilestonesLayoutHolder.Parent as ContainerNode);

            _logoBtn.Clicked += () =>
            {
                OpenFeatureClick?.Invoke();
            };

            _routeBtn.Clicked += () =>
            {
                OpenFeatureClick?.Invoke();
            };
            
            _activateBtn.Clicked += () =>
            {
                BoosterClick?.Invoke();
            };
            
            _boostBtn.Clicked += () =>
            {
                BoosterClick?.Invoke();
            };
            
            _closePanelBtn.Clicked += () =>
            {
                HideClick?.Invoke();
            };
            
            // The area under the logo starts in timer mode; UpdateRemainingTime switches it to the
            // route button once time has run out.
            AreaUnderLogo_Timer();
        }

        /// <summary>
        /// Rebuilds scrolling from scratch. For example, if the layout needs a minimum height of
        /// 900 and the list's box is 600 high, a scroll area with 300 of scroll travel is made. If
        /// the content fits, the method returns with no scroll area, after removing any old one.
        /// </summary>
        public void InitScroll()
        {
            // Puts the list back under its owner first, so the height check below measures the
            // list in its normal place rather than inside an old scroll area.
            RemoveScrollArea();
            
            ElementInfo milestonesLayoutInfo;
            MilestonesLayoutHolder.AbstractLayoutGroup.GetElementInfo(out milestonesLayoutInfo);

            var minH = milestonesLayoutInfo.Height.MinimumSize;

            if (minH <= MilestonesLayoutHolder.BoundingRect.Height)
                return;

            // The size passed is only the overflow, which is the distance the content can scroll,
            // not the full content height.
            var scrollArea = new ScrollAreaNode(Game, new Size(0, minH - MilestonesLayoutHolder.BoundingRect.Height));
            // Touches are taken over the list's visible box, anchored at the scroll area's origin.
            scrollArea.TouchableArea = new Rectangle(0, 0, MilestonesLayoutHolder.BoundingRect.Width, MilestonesLayoutHolder.BoundingRect.Height);
            
            ScrollArea = scrollArea;

            var logoLayout = MilestonesLayoutHolder.Parent as ContainerNode;
            // Detach the list from its current parent before handing it to the scroll area, so it
            // has only one parent.
            logoLayout?.RemoveChild(MilestonesLayoutHolder);
            
            ScrollArea.AddContent(MilestonesLayoutHolder);

            MilestoneLayoutOwner.AddChild(ScrollArea);
            
            // A capturing filter, so swipes inside the area are reported to listeners as well as
            // being used for scrolling.
            ScrollArea.EventFilters.Add(new CaptureEventFilter<SwipeEvent>(e =>
            {
                ScrollAreaScroll?.Invoke(e);
            }));
        }

        /// <summary>
        /// Reverses InitScroll: the list goes back under MilestoneLayoutOwner, and the scroll area
        /// is detached, disposed and cleared. With no scroll area it does nothing.
        /// </summary>
        private void RemoveScrollArea()
        {
            if (ScrollArea == null)
                return;
            
            // Here the list's parent is the scroll area's content node, if that is a
            // ContainerNode.
            var logoLayout = MilestonesLayoutHolder.Parent as ContainerNode;
            logoLayout?.RemoveChild(MilestonesLayoutHolder);
            
            MilestoneLayoutOwner.AddChild(MilestonesLayoutHolder);

            var scrollParent = ScrollArea.Parent as ContainerNode;
            scrollParent?.RemoveChild(ScrollArea);
            
            ScrollArea.Dispose();
            ScrollArea = null;
        }
        
        /// <summary>
        /// With the booster on, the button shows boost with its timer and the effect is turned on.
        /// Otherwise it shows activate or unavailable, depending on availability.
        /// </summary>
        public void UpdateBoosterState(bool boosterOn, bool boosterAvailable)
        {
            if (boosterOn)
            {
                ButtonStates_Boost();
                ButtonActivate_ShowTimer();
                BoostEffect_On();
            }
            else 
            {
                if (boosterAvailable)
                {
                    ButtonStates_Activate();
                }
                else
                {
                    ButtonStates_Unavailable();
                }

                // HideTimer is sent only when the timer is actually showing, so the hide
                // transition does not play from other states.
                if (_buttonActivate.IsInState(States.ShowTimer))
                    ButtonActivate_HideTimer();
            }
        }
        
        /// <summary>
        /// Hours are the floored total, so the value can go past 24. For example, 1 day 3 h 5 m 9 s
        /// shows "27", "05", "09"; minutes and seconds are the TimeSpan's own components.
        /// </summary>
        public void UpdateBoosterTime(TimeSpan time)
        {
            _buttonTimerHour.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
            _buttonTimerMin.TextRenderer.Text = $"{time:mm}";
            _buttonTimerSec.TextRenderer.Text = $"{time:ss}";
        }

        /// <summary>
        /// Negative time only changes the area under the logo while it is still in timer mode; the
        /// text below is written even then.
        /// </summary>
        public void UpdateRemainingTime(TimeSpan time)
        {
            if (time.TotalHours < 0 && _areaUnderLogo.IsInState(States.Timer))
                AreaUnderLogo_RouteButton();
            
            // The day view is used strictly above 2 days. For example, 2.5 days shows "2 DAYS",
            // while exactly 48 h uses the clock view as "48:00:00".
            if (time.TotalDays > 2)
            {
                TimerStates_Day();
                _dayText.TextRenderer.Text = $"{Math.Floor(time.TotalDays)} DAYS";
            }
            else
            {
                TimerStates_Time();
                _hour.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
                _min.TextRenderer.Text = $"{time:mm}";
               _sec.TextRenderer.Text = $"{time:ss}";
            }
            
        }
        
        /// <summary>
        /// A null image is ignored and leaves the current logo in place; otherwise the image is
        /// given to the holder through SetSingleChild.
        /// </summary>
        public void SetLogoImage(WebImageNode logoImage)
        {
            if (logoImage == null)
                return;
            
            _logoHolder.SetSingleChild(logoImage);
        }
        
        #endregion

        #region state machine
        
        #region closeButtonAnimation
        /// <summary>
        /// Each method below sends one fixed event to one node's state machine. Callers pick the
        /// transition; nothing here checks the current state.
        /// </summary>
        public void CloseButtonAnimation_Default()
        {
            _closeButtonAnimation.StateMachine.SendEvent(States.Default);
        }
        
        public void CloseButtonAnimation_Show()
        {
            _closeButtonAnimation.StateMachine.SendEvent(States.Show);
        }
        
        public void CloseButtonAnimation_Static()
        {
            _closeButtonAnimation.StateMachine.SendEvent(States.Static);
        }
        
        public void CloseButtonAnimation_Hide()
        {
            _closeButtonAnimation.StateMachine.SendEvent(States.Hide);
        }
        #endregion
        #region closePanelBtn
        public void ClosePanelBtn_Up()
        {
            _closePanelBtn.StateMachine.SendEvent(States.Up);
        }
        
        public void ClosePanelBtn_Dis()
        {
            _closePanelBtn.StateMachine.SendEvent(States.Dis);
        }
        #endregion
        #region claimFx
        /// <summary>
        /// Plays or clears the claim effect on the node under the close-button animation.
        /// </summary>
        public void ClaimFx_Empty()
        {
            _claimFx.StateMachine.SendEvent(States.Empty);
        }
        
        public void ClaimFx_Animation()
        {
            _claimFx.StateMachine.SendEvent(States.Animation);
        }
        #endregion
        #region counter
        /// <summary>
        /// Counter transitions for showing, adding to and hiding the counter; its text is set by
        /// callers through CounterText.
        /// </summary>
        public void Counter_WithoutCounter()
        {
            _counter.StateMachine.SendEvent(States.WithoutCounter);
        }
        
        public void Counter_Appear()
        {
            _counter.StateMachine.SendEvent(States.Appear);
        }
        
        public void Counter_StaticCounter()
        {
            _counter.StateMachine.SendEvent(States.StaticCounter);
        }
        
        public void Counter_Adding()
        {
            _counter.StateMachine.SendEvent(States.Adding);
        }
        
        public void Counter_Disappear()
        {
            _counter.StateMachine.SendEvent(States.Disappear);
        }
        #endregion
        #region areaUnderLogo
        /// <summary>
        /// Switches the area under the logo between the route button and the countdown; the route
        /// button raises OpenFeatureClick.
        /// </summary>
        public void AreaUnderLogo_RouteButton()
        {
            _areaUnderLogo.StateMachine.SendEvent(States.RouteButton);
        }
        
        public void AreaUnderLogo_Timer()
        {
            _areaUnderLogo.StateMachine.SendEvent(States.Timer);
        }
        #endregion
        #region routeBtn
        public void RouteBtn_Up()
        {
            _routeBtn.StateMachine.SendEvent(States.Up);
        }
        #endregion
        #region timerStates
        /// <summary>
        /// Picks the clock view or the day view; UpdateRemainingTime calls these itself before
        /// writing the matching text nodes.
        /// </summary>
        public void TimerStates_Time()
        {
            _timerStates.StateMachine.SendEvent(States.Time);
        }
        
        public void TimerStates_Day()
        {
            _timerStates.StateMachine.SendEvent(States.Day);
        }
        #endregion
        #region logoBtn
        public void LogoBtn_Up()
        {
            _logoBtn.StateMachine.SendEvent(States.Up);
        }
        #endregion
        #region buttonActivate
        /// <summary>
        /// Controls the activate button's frame, including whether the booster countdown is shown;
        /// UpdateBoosterState sends ShowTimer and HideTimer.
        /// </summary>
        public void ButtonActivate_Intro()
        {
            _buttonActivate.StateMachine.SendEvent(States.Intro);
        }
        
        public void ButtonActivate_Static()
        {
            _buttonActivate.StateMachine.SendEvent(States.Static);
        }
        
        public void ButtonActivate_ShowTimer()
        {
            _buttonActivate.StateMachine.SendEvent(States.ShowTimer);
        }
        
        public void ButtonActivate_HideTimer()
        {
            _buttonActivate.StateMachine.SendEvent(States.HideTimer);
        }
        #endregion
        #region buttonStates
        /// <summary>
        /// Picks which booster button is shown; UpdateBoosterState chooses among these from the
        /// booster flags.
        /// </summary>
        public void ButtonStates_Activate()
        {
            _buttonStates.StateMachine.SendEvent(States.Activate);
        }
        
        public void ButtonStates_Boost()
        {
            _buttonStates.StateMachine.SendEvent(States.Boost);
        }
        
        public void ButtonStates_Unavailable()
        {
            _buttonStates.StateMachine.SendEvent(States.Unavailable);
        }
        #endregion
        #region activateBtn
        public void ActivateBtn_Up()
        {
            _activateBtn.StateMachine.SendEvent(States.Up);
        }
        #endregion
        #region boostBtn
        public void BoostBtn_Up()
        {
            _boostBtn.StateMachine.SendEvent(States.Up);
        }
        #endregion
        #region boostEffect
        /// <summary>
        /// UpdateBoosterState only ever turns the effect on; Off has to be sent by callers.
        /// </summary>
        public void BoostEffect_Off()
        {
            _boostEffect.StateMachine.SendEvent(States.Off);
        }
        
        public void BoostEffect_On()
        {
            _boostEffect.StateMachine.SendEvent(States.On);
        }
        #endregion
        
        #region swipeSound
        public void SwipeSound_Default()
        {
            _swipeSound.StateMachine.SendEvent(States.Default);
        }
        
        public void SwipeSound_On()
        {
            _swipeSound.StateMachine.SendEvent(States.On);
        }
        #endregion
        #endregion

        #region scene

        /// <summary>
        /// The field order follows the node nesting: each child lookup uses a parent field found
        /// earlier in this method, so reordering lines can turn a parent into null. The base call
        /// comes after all lookups.
        /// </summary>
        protected override void InitializeComponents()
        {
            _closeButtonAnimation = _sceneObject.FindById<ControlNode>("closeButtonAnimation");
            _timerTop = _sceneObject.FindById<ControlNode>("timerTop");
            _logo = _sceneObject.FindById<ControlNode>("logo");
            _itemContainerHolder = _sceneObject.FindById<ControlNode>("itemContainerHolder");
            _buttonActivate = _sceneObject.FindById<ControlNode>("buttonActivate");
            _swipeSound = _sceneObject.FindById<ControlNode>("swipeSound");
            // These ids are searched under closeButtonAnimation rather than the whole scene
            // object, so they have to sit inside that node.
            _closePanelBtn = _closeButtonAnimation.FindById<ButtonNode>("closePanelBtn");
            _claimFx = _closeButtonAnimation.FindById<ControlNode>("claimFx");
            _counter = _closeButtonAnimation.FindById<ControlNode>("counter");
            _areaUnderLogo = _timerTop.FindById<ControlNode>("areaUnderLogo");
            _logoBtn = _logo.FindById<ButtonNode>("logoBtn");
            _itemContainer = _itemContainerHolder.FindById<LinearLayoutGroupNode>("itemContainer");
            _buttonTimerSec = _buttonActivate.FindById<BitmapTextNode>("buttonTimerSec");
            _buttonTimerMin = _buttonActivate.FindById<BitmapTextNode>("buttonTimerMin");
            _buttonTimerHour = _buttonActivate.FindById<BitmapTextNode>("buttonTimerHour");
            _buttonStates = _buttonActivate.FindById<ControlNode>("buttonStates");
            _flying_into = _claimFx.FindById<RenderStatesNode>("flying_into");
            _counterText = _counter.FindById<BitmapTextNode>("counterText");
            _routeBtn = _areaUnderLogo.FindById<ButtonNode>("routeBtn");
            _timerStates = _areaUnderLogo.FindById<ControlNode>("timerStates");
            _logoHolder = _logoBtn.FindById<ContainerNode>("logoHolder");
            // The two booster buttons and the boost effect live under buttonStates, the node
            // UpdateBoosterState switches.
            _activateBtn = _buttonStates.FindById<ButtonNode>("activateBtn");
            _boostBtn = _buttonStates.FindById<ButtonNode>("boostBtn");
            _boostEffect = _buttonStates.FindById<ControlNode>("boostEffect");
            // The clock and day text nodes live under timerStates, matching the two views
            // TimerStates_Time and TimerStates_Day select.
            _hour = _timerStates.FindById<BitmapTextNode>("hour");
            _min = _timerStates.FindById<BitmapTextNode>("min");
            _sec = _timerStates.FindById<BitmapTextNode>("sec");
            _dayText = _timerStates.FindById<BitmapTextNode>("dayText");
            
            base.InitializeComponents();
        }
        #endregion
    }
}
