/*
 * Drives the spot-the-difference main popup: it finds its scene nodes, turns touches on two
 * invisible buttons over the images into local click positions with a side, and raises events when
 * the close button, the intro animation or the half-way point of a level transition ends. Callers
 * then steer the screen by sending fixed event names to the nodes' state machines, either directly
 * or as awaitable tasks for the congrats, transition and outro animations. Congrats and
 * success-click sounds are picked at random from action lists built during initialization, and
 * every handler attached there is detached again in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.SpotTheDiff.Helpers;
using Monosyne;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
	[SceneResource("SpotTheDiff/MainPage/scene.object", AsyncStates.Off)]
	public class SpotTheDiffMainScreen : PopupV3Layout<Unit>, IBackgroundSound
	{
		/// <summary>
		/// Carries the touch position in the touched button's local coordinates and the side that
		/// was touched.
		/// </summary>
		public event Action<int, int, SpotTheDiffClickSource> OnImageClick;
		/// <summary>
		/// The close button always raises this with true.
		/// </summary>
		public event Action<bool> OnCloseClick;
		public event Action OnIntroAnimationHasEnded;
		public event Action OnHalfTransitionAnimationHasEnded;
		
		/// <summary>
		/// Built in OnInitialize; until then these lists are null and the play methods return
		/// early.
		/// </summary>
		private IList<Action> _levelsSounds;
		private IList<Action> _successSounds;
		protected ControlNode _bgStates;
		protected ControlNode _featureStates;
		protected RenderStatesNode _bgHolder;
		protected RenderStatesNode _mainTransparency;
		protected ControlNode _transitionStates;
		protected ContainerNode _pbHolder;
		protected RenderStatesNode _redCrossHolder;
		protected ContainerNode _lvlBgHolder;
		protected MultilineBitmapTextNode _textLevel;
		protected ContainerNode _lvlShineHolder;
		protected ButtonNode _closeBtn;
		protected ControlNode _congratsStates;
		protected ControlNode _gameSound;
		protected ControlNode _trailSounds;
		protected ControlNode _wrongSound;
		protected ControlNode _congratsSounds;
		protected ControlNode _glowStates;
		protected ControlNode _shadowStates;
		protected LinearLayoutGroupNode _bulletContainer;
		protected ContainerNode _imgLeftHolder;
		protected ContainerNode _imgRightHolder;
		protected ButtonNode _fakeButtonLeft;
		protected ButtonNode _fakeButtonRight;
		protected ContainerNode _soundOne;
		protected ContainerNode _soundTwo;
		/// <summary>
		/// Holds every text node with this id under the congrats node, so all of them show the same
		/// message.
		/// </summary>
		protected IReadOnlyCollection<BitmapTextNode> _congratsStatesdynamicTxt;
		protected ContainerNode _leftContainer;
		protected ContainerNode _rightContainer;
		/// <summary>
		/// These two are created in OnInitialize and stay null before it runs.
		/// </summary>
		public SpotTheDiffImageHolderInfo LeftImageHolderInfo { get; private set; }
		public SpotTheDiffImageHolderInfo RightImageHolderInfo { get; private set; }
		
		public int RightRedCrossXOffset
		{
			get
			{
				// With a red-cross holder 500 wide and both images 200 wide this gives (1000 - 200
				// - 200) / 2 = 300; the division is integer, so an odd total drops the half.
				return (2 * _redCrossHolder.BoundingRect.Width - _imgLeftHolder.BoundingRect.Width - _imgRightHolder.BoundingRect.Width) / 2;
			}
		}
		public ContainerNode BackgroundHolder
		{
			get
			{
				return _bgHolder;
			}
		}
		public ContainerNode LevelBackgroundHolder
		{
			get
			{
				return _lvlBgHolder;
			}
		}
		
		public ContainerNode LevelShineHolder
		{
			get
			{
				return _lvlShineHolder;
			}
		}
		
		public ContainerNode ProgressBarHolder
		{
			get
			{
				return _pbHolder;
			}
		}
		
		public LinearLayoutGroupNode BulletsContainer
		{
			get
			{
				return _bulletContainer;
			}
		}
		
		public ContainerNode RedCrossHolder
		{
			get
			{
				return _redCrossHolder;
			}
		}
		/// <summary>
		/// One instance serves both random sound picks.
		/// </summary>
		private readonly Random _random = new Random();
		
		public SpotTheDiffMainScreen(ContainerNode node) : base(node) {}
		
		/// <summary>
		/// Uses the nodes set in InitializeComponents, so those must already be found when this
		/// runs.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			_closeBtn.Clicked += OnCloseButtonClick;
			_fakeButtonRight.TouchEvent += ProcessUserClick;
			_fakeButtonLeft.TouchEvent += ProcessUserClick;

			// Only the feature node's filters are cleared first, so it keeps just the intro-end
			// filter; the transition filter is added next to whatever that node already had.
			_featureStates.EventFilters.Clear();

			_featureStates.EventFilters.Add(new EventFilterByEventName(
				"showAnimationHasEnded", IntroAnimationHasEnded));

			_transitionStates.EventFilters.Add(new EventFilterByEventName(
				"halfTransitionAnimationHasEnded", HalfTransitionAnimationHasEnded));


			LeftImageHolderInfo = new SpotTheDiffImageHolderInfo(_imgLeftHolder, SpotTheDiffClickSource.Left);
			RightImageHolderInfo = new SpotTheDiffImageHolderInfo(_imgRightHolder, SpotTheDiffClickSource.Right);

			_levelsSounds = new List<Action>
			{
				CongratsSounds_Sound1, CongratsSounds_Sound2, CongratsSounds_Sound3
			};
			_successSounds = new List<Action>
			{
				TrailSounds_SoundOne, TrailSounds_SoundTwo
			};
		}
		
		private void OnCloseButtonClick()
		{
			OnCloseClick?.Invoke(true);
		}
		
		private void IntroAnimationHasEnded()
		{
			OnIntroAnimationHasEnded?.Invoke();
		}
		
		private void HalfTransitionAnimationHasEnded()
		{
			OnHalfTransitionAnimationHasEnded?.Invoke();
		}
		
		/// <summary>
		/// Touch events that are not TouchEvent are ignored. Any node whose id is not
		/// "fakeButtonRight" counts as the left side.
		/// </summary>
		private void ProcessUserClick(AbstractNode abstractNode, AbstractTouchEvent abstractTouchEvent)
		{
			var touchEvent = abstractTouchEvent as TouchEvent;
			if (touchEvent != null)
			{
				var buttonPointerClickPosition = abstractNode.CalculateWorldToLocal(
					new Vector2D(touchEvent.Touch.Location)).ToPoint();
				var source = abstractNode.Id == "fakeButtonRight"
					? SpotTheDiffClickSource.Right
					: SpotTheDiffClickSource.Left;
				OnImageClick?.Invoke(buttonPointerClickPosition.X, buttonPointerClickPosition.Y, source);
			}
		}

		private void PlayCongratsSound()
		{
			if (_levelsSounds.IsNullOrEmpty())
			{
				return;
			}
			// The upper bound is exclusive, so with three sounds the index is 0, 1 or 2.
			var newRandom = _random.Next(0, _levelsSounds.Count);
			_levelsSounds[newRandom]();
		}
		
		public void PlaySuccessfulClickSound()
		{
			if (_successSounds.IsNullOrEmpty())
			{
				return;
			}
			var newRandom = _random.Next(0, _successSounds.Count);
			_successSounds[newRandom]();
		}
		
		public void PlayWrongClickSound()
		{
			WrongSound_SoundOn();
		}
		
		public void ShowMainScreen()
		{
			FeatureStates_Intro();
		}
		
		public void SetWrongClickState()
		{
			GlowStates_Wrong();
		}

		/// <summary>
		/// The text and the sound are set before the event is posted, so the sound starts at once
		/// while the returned task follows the congrats animation event.
		/// </summary>
		public Task ShowCongratsAsync(string message, CancellationToken token)
		{
			_congratsStatesdynamicTxt.ForEach(t => t.TextRenderer.Text = message);
			PlayCongratsSound();
			return _congratsStates.PostStateMachineEventAsync("showCongrats", token);
		}

		public Task ShowLevelTransitionAsync(CancellationToken token)
		{
			return _transitionStates.PostStateMachineEventAsync("transition", token);
		}

		public void ShowShadowStates()
		{
			ShadowStates_Show();
		}
		
		public void SetLevelText(int currentLevel, int maxLevel)
		{
			// For level 2 of 5 this reads "Round 2/5".
			_textLevel.TextRenderer.Text = $"Round {currentLevel}/{maxLevel}";
		}
		
		public void PlayMusic()
		{
			GameSound_On();
		}
		
		public void StopMusic()
		{
			GameSound_Off();
		}
		
		/// <summary>
		/// Back navigation raises no close event here; it only reports true.
		/// </summary>
		public override bool OnNavigateBack()
		{
			return true;
		}
		
		/// <summary>
		/// Posts the same "outro" event that FeatureStates_Outro sends, but returns a task the
		/// caller can await.
		/// </summary>
		public Task CloseAsync(CancellationToken token)
		{
			return _featureStates.PostStateMachineEventAsync("outro", token);
		}
		
		
		/// <summary>
		/// Removes the three handlers added in OnInitialize; the event filters added there are not
		/// removed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_closeBtn.Clicked -= OnCloseButtonClick;
			_fakeButtonRight.TouchEvent -= ProcessUserClick;
			_fakeButtonLeft.TouchEvent -= ProcessUserClick;
			base.Dispose(disposing);
		}
        
        /// <summary>
        /// The methods below pass these names as literals and not through these constants, so
        /// renaming a constant leaves them unchanged.
        /// </summary>
        public static class States
        {
        	public const string DefaultBG = "defaultBG";
        	public const string IntroBG = "introBG";
        	public const string StaticBG = "staticBG";
        	public const string OutroBG = "outroBG";
        	public const string Default = "default";
        	public const string Intro = "intro";
        	public const string Static = "static";
        	public const string Outro = "outro";
        	public const string Empty = "empty";
        	public const string Wrong = "wrong";
        	public const string Complete = "complete";
        	public const string Hurry = "hurry";
        	public const string CompleteOutro = "completeOutro";
        	public const string Transition = "transition";
        	public const string Hide = "hide";
        	public const string Show = "show";
        	public const string Up = "up";
        	public const string DefaultCongrats = "defaultCongrats";
        	public const string ShowCongrats = "showCongrats";
        	public const string HideCongrats = "hideCongrats";
        	public const string On = "on";
        	public const string Off = "off";
        	public const string SoundOne = "soundOne";
        	public const string SoundTwo = "soundTwo";
        	public const string SoundOn = "soundOn";
        	public const string Sound1 = "sound1";
        	public const string Sound2 = "sound2";
        	public const string Sound3 = "sound3";
        }

        /// <summary>
        /// Each of these methods sends one fixed event name to one node's state machine and returns
        /// at once.
        /// </summary>
        public void BgStates_DefaultBG()
        {
        	_bgStates.StateMachine.SendEvent("defaultBG");
        }
        
        public void BgStates_IntroBG()
        {
        	_bgStates.StateMachine.SendEvent("introBG");
        }
        
        public void BgStates_StaticBG()
        {
        	_bgStates.StateMachine.SendEvent("staticBG");
        }
        
        public void BgStates_OutroBG()
        {
        	_bgStates.StateMachine.SendEvent("outroBG");
        }
        
        public void FeatureStates_Default()
        {
        	_featureStates.StateMachine.SendEvent("default");
        }
        
        public void FeatureStates_Intro()
        {
        	_featureStates.StateMachine.SendEvent("intro");
        }
        
        public void FeatureStates_Static()
        {
        	_featureStates.StateMachine.SendEvent("static");
        }
        
        public void FeatureStates_Outro()
        {
        	_featureStates.StateMachine.SendEvent("outro");
        }
        
        public void GlowStates_Empty()
        {
        	_glowStates.StateMachine.SendEvent("empty");
        }
        
        public void GlowStates_Wrong()
        {
        	_glowStates.StateMachine.SendEvent("wrong");
        }
        
        public void GlowStates_Complete()
        {
        	_glowStates.StateMachine.SendEvent("complete");
        }
        
        public void GlowStates_Hurry()
        {
        	_glowStates.StateMachine.SendEvent("hurry");
        }
        
        public void GlowStates_CompleteOutro()
        {
        	_glowStates.StateMachine.SendEvent("completeOutro");
        }
        
        public void TransitionStates_Intro()
        {
        	_transitionStates.StateMachine.SendEvent("intro");
        }
        
        public void TransitionStates_Static()
        {
        	_transitionStates.StateMachine.SendEvent("static");
        }
        
        public void TransitionStates_Outro()
        {
        	_transitionStates.StateMachine.SendEvent("outro");
        }
        
        public void TransitionStates_Transition()
        {
        	_transitionStates.StateMachine.SendEvent("transition");
        }
        
        public void ShadowStates_Hide()
        {
        	_shadowStates.StateMachine.SendEvent("hide");
        }
        
        public void ShadowStates_Show()
        {
        	_shadowStates.StateMachine.SendEvent("show");
        }
        
        public void FakeButtonLeft_Up()
        {
        	_fakeButtonLeft.StateMachine.SendEvent("up");
        }
        
        public void FakeButtonRight_Up()
        {
        	_fakeButtonRight.StateMachine.SendEvent("up");
        }
        
        public void CloseBtn_Up()
        {
        	_closeBtn.StateMachine.SendEvent("up");
        }
        
        public void CongratsStates_DefaultCongrats()
        {
        	_congratsStates.StateMachine.SendEvent("defaultCongrats");
        }
        
        public void CongratsStates_ShowCongrats()
        {
        	_congratsStates.StateMachine.SendEvent("showCongrats");
        }
        
        public void CongratsStates_HideCongrats()
        {
        	_congratsStates.StateMachine.SendEvent("hideCongrats");
        }
        
        public void GameSound_On()
        {
        	_gameSound.StateMachine.SendEvent("on");
        }
        
        public void GameSound_Off()
        {
        	_gameSound.StateMachine.SendEvent("off");
        }
        
        public void TrailSounds_Default()
        {
        	_trailSounds.StateMachine.SendEvent("default");
        }
        
        public void TrailSounds_SoundOne()
        {
        	_trailSounds.StateMachine.SendEvent("soundOne");
        }
        
        public void TrailSounds_SoundTwo()
        {
        	_trailSounds.StateMachine.SendEvent("soundTwo");
        }
        
        public void WrongSound_Default()
        {
        	_wrongSound.StateMachine.SendEvent("default");
        }
        
        public void WrongSound_SoundOn()
        {
        	_wrongSound.StateMachine.SendEvent("soundOn");
        }
        
        public void CongratsSounds_Default()
        {
        	_congratsSounds.StateMachine.SendEvent("default");
        }
        
        public void CongratsSounds_Sound1()
        {
        	_congratsSounds.StateMachine.SendEvent("sound1");
        }
        
        public void CongratsSounds_Sound2()
        {
        	_congratsSounds.StateMachine.SendEvent("sound2");
        }
        
        public void CongratsSounds_Sound3()
        {
        	_congratsSounds.StateMachine.SendEvent("sound3");
        }

        /// <summary>
        /// The lookups are nested: the feature, transition, transparency, trail-sound, congrats and
        /// image-holder nodes must be found before the children searched inside them, so the order
        /// of these lines matters.
        /// </summary>
        protected override void InitializeComponents()
        {
        	_bgStates = _sceneObject.FindById<ControlNode>("bgStates");
        	_featureStates = _sceneObject.FindById<ControlNode>("featureStates");
        	_bgHolder = _bgStates.FindById<RenderStatesNode>("bgHolder");
        	_mainTransparency = _featureStates.FindById<RenderStatesNode>("mainTransparency");
        	_transitionStates = _featureStates.FindById<ControlNode>("transitionStates");
        	_pbHolder = _featureStates.FindById<ContainerNode>("pbHolder");
        	_redCrossHolder = _featureStates.FindById<RenderStatesNode>("redCrossHolder");
        	_lvlBgHolder = _featureStates.FindById<ContainerNode>("lvlBgHolder");
        	_textLevel = _featureStates.FindById<MultilineBitmapTextNode>("textLevel");
        	_lvlShineHolder = _featureStates.FindById<ContainerNode>("lvlShineHolder");
        	_closeBtn = _featureStates.FindById<ButtonNode>("closeBtn");
        	_congratsStates = _featureStates.FindById<ControlNode>("congratsStates");
        	_gameSound = _featureStates.FindById<ControlNode>("gameSound");
        	_trailSounds = _featureStates.FindById<ControlNode>("trailSounds");
        	_wrongSound = _featureStates.FindById<ControlNode>("wrongSound");
        	_congratsSounds = _featureStates.FindById<ControlNode>("congratsSounds");
        	_glowStates = _mainTransparency.FindById<ControlNode>("glowStates");
        	_shadowStates = _transitionStates.FindById<ControlNode>("shadowStates");
        	_bulletContainer = _transitionStates.FindById<LinearLayoutGroupNode>("bulletContainer");
        	_imgLeftHolder = _transitionStates.FindById<ContainerNode>("imgLeftHolder");
        	_imgRightHolder = _transitionStates.FindById<ContainerNode>("imgRightHolder");
        	_fakeButtonLeft = _transitionStates.FindById<ButtonNode>("fakeButtonLeft");
        	_fakeButtonRight = _transitionStates.FindById<ButtonNode>("fakeButtonRight");
        	_soundOne = _trailSounds.FindById<ContainerNode>("soundOne");
        	_soundTwo = _trailSounds.FindById<ContainerNode>("soundTwo");
        	// Collects every match instead of the first one, which is why the congrats text is a
        	// collection.
        	_congratsStatesdynamicTxt = _congratsStates.FindAllById<BitmapTextNode>("dynamicTxt");
        	_leftContainer = _imgLeftHolder.FindById<ContainerNode>("leftContainer");
        	_rightContainer = _imgRightHolder.FindById<ContainerNode>("rightContainer");
			base.InitializeComponents();
        }
	}
}
