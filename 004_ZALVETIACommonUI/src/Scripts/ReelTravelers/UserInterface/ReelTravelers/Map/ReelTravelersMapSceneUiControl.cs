/*
 * Drives the travel map popup by resolving named nodes from the loaded scene, exposing layer and
 * button holders for callers to fill, and sending named events to the scene's state machines to
 * switch visuals and sound. InitializeComponents must run before PostInitialize. PostInitialize
 * builds a horizontal parallax over four background layers, shifts those layers left, moves the
 * platform holder into a new scroll area and binds the parallax to the holder's new parent. The
 * timer methods write zero-padded countdown text, and disposal releases the parallax widget that
 * PostInitialize created.
 */
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Widgets;
using System;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.Map
{
    [SceneResource("ReelTravelers/Map/sceneMain.object")]
    public class ReelTravelersMapSceneUiControl : PopupV3Layout<bool>
    {
        /// <summary>
        /// Event names passed to StateMachine.SendEvent; the string is what the scene receives, so
        /// editing a value changes which event reaches the scene, not just a label.
        /// </summary>
        public static class States
        {
            public const string
                Show = "show",
                Hide = "hide",
                Up = "up",
                Days = "days",
                Hours = "hours",
                Shown = "shown",
                ShowUnavailable = "showUnavailable",
                ShownUnavailable = "shownUnavailable",
                BoosterOn = "booster_on",
                BoosterOff = "booster_off",
                BoosterOffUnavailable = "booster_off_Unavailable",
                Default = "default",
                On = "on",
                Off = "off",
                Play = "play",
                Stop = "stop";
        }

        /// <summary>
        /// Each depth is passed to the parallax widget for its layer and also scales that layer's
        /// initial left shift in FixPositions. Sky at 0.38 shifts least and foreground at 1.195
        /// shifts most.
        /// </summary>
        private const float BackLayerDepth = 0.716f;
        private const float ForegroundLayerDepth = 1.195f;
        private const float FrontLayerDepth = 0.836f;
        private const float SkyLayerDepth = 0.38f;

        /// <summary>
        /// Created in PostInitialize, not in InitializeComponents, so it stays null until
        /// PostInitialize runs; Dispose releases it.
        /// </summary>
        private ParallaxWidget _parallaxWidget;
        /// <summary>
        /// Also created in PostInitialize; it becomes the scrolling parent of the platform holder,
        /// and ScrollToActivePlatform uses it.
        /// </summary>
        private ScrollAreaNode _scrollAreaNode;

        protected ControlNode _rootStates;
        protected ContainerNode _tileAnimator;
        protected ButtonNode _infoBtn;
        protected ButtonNode _closeBtn;
        protected ControlNode _mapTimer;
        protected ContainerNode _logoHolder;
        protected ContainerNode _headerBgHolder;
        protected BitmapTextNode _rewardDescriptionTxt;
        protected LinearLayoutGroupNode _prizeLine;
        protected ControlNode _speedBooster;
        protected ControlNode _bgSound;
        protected ContainerNode _skyHolder;
        protected ContainerNode _backHolder;
        protected ContainerNode _frontHolder;
        protected ContainerNode _platformHolder;
        protected ContainerNode _foregroundHolder;
        
        protected ContainerNode _infoBtnUpHolder;
        protected ContainerNode _infoBtnHoverHolder;
        protected ContainerNode _infoBtnDownHolder;

        protected ContainerNode _closeBtnUpHolder;
        protected ContainerNode _closeBtnHoverHolder;
        protected ContainerNode _closeBtnDownHolder;
        
        protected ContainerNode _mapTimerBgHolder;
        protected BitmapTextNode _days;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        
        protected ButtonNode _speedBoosterBtn;
        protected ContainerNode _speedBoosterTimer;
        protected ControlNode _valueBoosterStates;
        protected BitmapTextNode _speedBoosterTimerseconds;
        protected BitmapTextNode _speedBoosterTimerminutes;
        protected BitmapTextNode _speedBoosterTimerhours;
        protected BitmapTextNode _boosterValue;

        /// <summary>
        /// Holders exposed so callers can place content into the scene layers and button faces;
        /// each is null until InitializeComponents resolves it.
        /// </summary>
        public ContainerNode BackgroundHolder => _backHolder;
        public ContainerNode ForegroundHolder => _foregroundHolder;
        public ContainerNode FrontHolder => _frontHolder;
        public ContainerNode PlatformHolder => _platformHolder;
        public ContainerNode SkyHolder => _skyHolder;
        public ContainerNode LogoHolder => _logoHolder;
        public ContainerNode TimerHolder => _mapTimerBgHolder;
        public ContainerNode HeaderBgHolder => _headerBgHolder;

        public ContainerNode CloseBtnDownHolder => _closeBtnDownHolder;
        public ContainerNode CloseBtnHoverHolder => _closeBtnHoverHolder;
        public ContainerNode CloseBtnUpHolder => _closeBtnUpHolder;

        public ContainerNode InfoBtnDownHolder => _infoBtnDownHolder;
        public ContainerNode InfoBtnHoverHolder => _infoBtnHoverHolder;
        public ContainerNode InfoBtnUpHolder => _infoBtnUpHolder;
        
        public ButtonNode CloseButton => _closeBtn;
        public ButtonNode InfoButton => _infoBtn;
        public ButtonNode SpeedBoosterButton => _speedBoosterBtn;
        public LinearLayoutGroupNode PrizeLine => _prizeLine;
        
        public ReelTravelersMapSceneUiControl(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Uses holders that InitializeComponents resolves, so it must run afterwards; each call
        /// builds a new parallax widget and a new scroll area.
        /// </summary>
        public void PostInitialize()
        {
            // Layers are registered with the bounding rectangles they have before FixPositions
            // moves their children.
            _parallaxWidget = new ParallaxWidget(Game, ParallaxMovement.Horizontal);
            _parallaxWidget.AddLayout(_backHolder, _backHolder.BoundingRect, BackLayerDepth);
            _parallaxWidget.AddLayout(_foregroundHolder, _foregroundHolder.BoundingRect, ForegroundLayerDepth);
            _parallaxWidget.AddLayout(_frontHolder, _frontHolder.BoundingRect, FrontLayerDepth);
            _parallaxWidget.AddLayout(_skyHolder, _skyHolder.BoundingRect, SkyLayerDepth);

            // move everything to the left
            var platformTemplate = _platformHolder.Children.FirstOrDefault();
            // Example: a front layer 1000 wide and a platform holder 900 wide give 1000 * 1.164 -
            // 900 = 264 of extra width.
            var extraWidth = _frontHolder.BoundingRect.Width * 1.164f - _platformHolder.BoundingRect.Width;
            // Subtracts the first platform's width, so a 200-wide platform gives 264 - 200 = 64.
            // With no platforms the null-propagated result falls back to 0 and no layer moves.
            var posDiff = (extraWidth - platformTemplate?.BoundingRect.Width) ?? 0;
            
            // With posDiff 64, back children move left by about 45.8, foreground by 76.5, front by
            // 53.5 and sky by 24.3. The platform holder is not shifted here.
            FixPositions(_backHolder, BackLayerDepth, posDiff);
            FixPositions(_foregroundHolder, ForegroundLayerDepth, posDiff);
            FixPositions(_frontHolder, FrontLayerDepth, posDiff);
            FixPositions(_skyHolder, SkyLayerDepth, posDiff);

            // The scroll content is as wide as the platform holder with zero height, and touches
            // register over the foreground layer's area.
            _scrollAreaNode = new ScrollAreaNode(Game, new Size(_platformHolder.BoundingRect.Width, 0))
            {
                TouchableArea = _foregroundHolder.BoundingRect
            };
            
            // Copies the platform holder's draw order so the scroll area takes its place in
            // drawing.
            _scrollAreaNode.DrawOrder = _platformHolder.DrawOrder;
            _scrollAreaNode.ScrollBehaviour = new Monosyne.Scene.BounceableScrollBehavior(FramePulse) {Resistance = 0, AccelEpsilon = 10, };
            
            ((ContainerNode)_platformHolder.Parent).RemoveChild(_platformHolder, Monosyne.Components.ComponentRemoveMode.Manual);
            _scrollAreaNode.AddContent(_platformHolder);
            _tileAnimator.AddChild(_scrollAreaNode);

            // Read after reparenting, so the binding is the node the scroll area placed the holder
            // into, not its original scene parent.
            _parallaxWidget.BindingNode = (ContainerNode)_platformHolder.Parent;
            _tileAnimator.AddChild(_parallaxWidget);
        }

        /// <summary>
        /// Moves every direct child of the layer left by fixedPosition scaled by depth, so
        /// deeper-valued layers shift further; the holder itself keeps its position.
        /// </summary>
        private void FixPositions(ContainerNode node, float depth, float fixedPosition)
        {
            foreach (var child in node.Children)
            {
                child.TransformModel.PositionX -= fixedPosition * depth;
            }
        }

        /// <summary>
        /// Adds to the current offset rather than replacing it, so repeated calls accumulate:
        /// offsets of (-100, 0) twice move the content 200 left.
        /// </summary>
        public void ScrollToActivePlatform(Vector2D offset)
        {
            _scrollAreaNode.ContentOffset += offset;
        }

        /// <summary>
        /// Picks a days or an hours layout for the map countdown, sends the matching event on every
        /// call, and fills only the text fields of that layout.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            // A zero span returns early and leaves whatever text was last shown.
            if (timeSpan == default || timeSpan == TimeSpan.Zero)
                return;

            // Two or more days show whole days only: 2 days 23 hours reads "2 DAYS". Anything
            // under two days uses the hours layout.
            if(timeSpan.Days >= 2)
            {
                MapTimer_Days();
                _days.TextRenderer.Text = $"{timeSpan.Days} DAYS";
            }
            else
            {
                MapTimer_Hours();
                
                // Total hours, not the hour component, so 1 day 5:07:03 shows "29", "07", "03".
                _hours.TextRenderer.Text = $"{Math.Floor(timeSpan.TotalHours):00}";
                _minutes.TextRenderer.Text = $"{timeSpan.Minutes:00}";
                _seconds.TextRenderer.Text = $"{timeSpan.Seconds:00}";
            }
        }

        /// <summary>
        /// Fills the booster countdown with the same hours format and no days layout, so 50 hours
        /// reads "50".
        /// </summary>
        public void UpdateBoosterTimer(TimeSpan timeSpan)
        {
            // A zero span returns early and leaves the previous booster text in place.
            if (timeSpan == default || timeSpan == TimeSpan.Zero)
                return;
            
            _speedBoosterTimerhours.TextRenderer.Text = $"{Math.Floor(timeSpan.TotalHours):00}";
            _speedBoosterTimerminutes.TextRenderer.Text = $"{timeSpan.Minutes:00}";
            _speedBoosterTimerseconds.TextRenderer.Text = $"{timeSpan.Seconds:00}";
        }

        /// <summary>
        /// Sets the count as a number on the renderer instead of formatting a string here.
        /// </summary>
        public void SetBoosterInboxCount(int count)
        {
            _boosterValue.TextRenderer.Number = count;
        }

        /// <summary>
        /// Turns off the close, info and speed booster buttons; nothing in this class turns them
        /// back on.
        /// </summary>
        public void DisableAllButtons()
        {
            CloseButton.Disabled = true;
            InfoButton.Disabled = true;
            SpeedBoosterButton.Disabled = true;
        }

        /// <summary>
        /// The parallax widget is disposed explicitly before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _parallaxWidget.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper below sends a single named event to one node's state machine and keeps no
        /// state of its own.
        /// </summary>
        public void RootStates_Show()
		{
			_rootStates.StateMachine.SendEvent(States.Show);
		}
	
		public void RootStates_Hide()
		{
			_rootStates.StateMachine.SendEvent(States.Hide);
		}

        public void InfoBtn_Up()
		{
			_infoBtn.StateMachine.SendEvent(States.Up);
		}
        
        public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}
	
		public void MapTimer_Days()
		{
			_mapTimer.StateMachine.SendEvent(States.Days);
		}

		public void MapTimer_Hours()
		{
			_mapTimer.StateMachine.SendEvent(States.Hours);
		}
	
		public void MapTimer_Hide()
		{
			_mapTimer.StateMachine.SendEvent(States.Hide);
		}
	
		public void SpeedBooster_Show()
		{
			_speedBooster.StateMachine.SendEvent(States.Show);
		}
		
		public void SpeedBooster_Shown()
		{
			_speedBooster.StateMachine.SendEvent(States.Shown);
		}
		
		public void SpeedBooster_ShowUnavailable()
		{
			_speedBooster.StateMachine.SendEvent(States.ShowUnavailable);
		}
		
		public void SpeedBooster_ShownUnavailable()
		{
			_speedBooster.StateMachine.SendEvent(States.ShownUnavailable);
		}
		
		public void SpeedBooster_BoosterOn()
		{
			_speedBooster.StateMachine.SendEvent(States.BoosterOn);
		}
		
		public void SpeedBooster_BoosterOff()
		{
			_speedBooster.StateMachine.SendEvent(States.BoosterOff);
		}
		
		public void SpeedBooster_BoosterOffUnavailable()
		{
			_speedBooster.StateMachine.SendEvent(States.BoosterOffUnavailable);
		}
		
		public void SpeedBooster_Hide()
		{
			_speedBooster.StateMachine.SendEvent(States.Hide);
		}
        
        public void SpeedBoosterBtn_Up()
		{
			_speedBoosterBtn.StateMachine.SendEvent(States.Up);
		}
		
		public void ValueBoosterStates_Default()
		{
			_valueBoosterStates.StateMachine.SendEvent(States.Default);
		}
		
		public void ValueBoosterStates_On()
		{
			_valueBoosterStates.StateMachine.SendEvent(States.On);
		}
		
		public void ValueBoosterStates_Off()
		{
			_valueBoosterStates.StateMachine.SendEvent(States.Off);
		}
		
		public void BgSound_Play()
		{
			_bgSound.StateMachine.SendEvent(States.Play);
		}
	
		public void BgSound_Stop()
		{
			_bgSound.StateMachine.SendEvent(States.Stop);
		}
	
		/// <summary>
		/// Lookups are scoped: rootStates is found in the scene object, most nodes under
		/// rootStates, the layer holders under tileAnimator, and the button faces under their
		/// buttons.
		/// </summary>
		protected override void InitializeComponents()
		{
			_rootStates = _sceneObject.FindById<ControlNode>("rootStates");
			_tileAnimator = _rootStates.FindById<ContainerNode>("tileAnimator");

			_infoBtn = _rootStates.FindById<ButtonNode>("infoBtn");
			// The close button's id is capitalized in the scene, unlike the other ids.
			_closeBtn = _rootStates.FindById<ButtonNode>("CloseBtn");

			_mapTimer = _rootStates.FindById<ControlNode>("mapTimer");
			_logoHolder = _rootStates.FindById<ContainerNode>("logoHolder");
			_headerBgHolder = _rootStates.FindById<ContainerNode>("headerBgHolder");
			_rewardDescriptionTxt = _rootStates.FindById<BitmapTextNode>("rewardDescriptionTxt");
			_prizeLine = _rootStates.FindById<LinearLayoutGroupNode>("prizeLine");
			_speedBooster = _rootStates.FindById<ControlNode>("speedBooster");
			_bgSound = _rootStates.FindById<ControlNode>("bgSound");

			_skyHolder = _tileAnimator.FindById<ContainerNode>("skyHolder");
			_backHolder = _tileAnimator.FindById<ContainerNode>("backHolder");
			_frontHolder = _tileAnimator.FindById<ContainerNode>("frontHolder");
			_platformHolder = _tileAnimator.FindById<ContainerNode>("platformHolder");
			_foregroundHolder = _tileAnimator.FindById<ContainerNode>("foregroundHolder");

			_infoBtnUpHolder = _infoBtn.FindById<ContainerNode>("infoBtnUpHolder");
			_infoBtnHoverHolder = _infoBtn.FindById<ContainerNode>("infoBtnHoverHolder");
			_infoBtnDownHolder = _infoBtn.FindById<ContainerNode>("infoBtnDownHolder");

			_closeBtnUpHolder = _closeBtn.FindById<ContainerNode>("closeBtnUpHolder");
			_closeBtnHoverHolder = _closeBtn.FindById<ContainerNode>("closeBtnHoverHolder");
			_closeBtnDownHolder = _closeBtn.FindById<ContainerNode>("closeBtnDownHolder");

			_mapTimerBgHolder = _mapTimer.FindById<ContainerNode>("mapTimerBgHolder");
			_days = _mapTimer.FindById<BitmapTextNode>("days");
			_seconds = _mapTimer.FindById<BitmapTextNode>("seconds");
			_minutes = _mapTimer.FindById<BitmapTextNode>("minutes");
			_hours = _mapTimer.FindById<BitmapTextNode>("hours");

			_speedBoosterBtn = _speedBooster.FindById<ButtonNode>("speedBoosterBtn");
			_speedBoosterTimer = _speedBooster.FindById<ContainerNode>("speedBoosterTimer");
			_valueBoosterStates = _speedBooster.FindById<ControlNode>("valueBoosterStates");
			// Both timers use the ids "seconds", "minutes" and "hours", so these searches start
			// from speedBoosterTimer to get the booster's nodes rather than the map timer's.
			_speedBoosterTimerseconds = _speedBoosterTimer.FindById<BitmapTextNode>("seconds");
			_speedBoosterTimerminutes = _speedBoosterTimer.FindById<BitmapTextNode>("minutes");
			_speedBoosterTimerhours = _speedBoosterTimer.FindById<BitmapTextNode>("hours");
			_boosterValue = _valueBoosterStates.FindById<BitmapTextNode>("boosterValue");
			
			// The base initialization runs only after every field here has been assigned.
			base.InitializeComponents();
		}
    }
}
