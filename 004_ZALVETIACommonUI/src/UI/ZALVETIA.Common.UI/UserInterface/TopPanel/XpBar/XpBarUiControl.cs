/*
 * Drives the top-panel experience bar. It shows the player's level and level progress on a long
 * and a short progress bar, skins both bars for the current XP multiplier mode, and forwards
 * button clicks and promotion data to listeners and to a PromotionsGroupView. OnInitialize wires
 * the buttons and fills the per-mode animation-node table. InitializeData must then supply the
 * game session before Redraw, because UpdateExperience reads the level from it. UpdateXpAreaState
 * and UpdateProgressState both write _currentXpMode, which selects the nodes IsAnimated inspects
 * and the nodes the On, Loop and FadeOut helpers drive. Progress changes are tweened while an
 * animation runs and applied at once otherwise.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Promotions.Types;
using ZALVETIA.Common.Model.XP;
using ZALVETIA.Common.UserInterface.TopPanel;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.TopPanel.XpBar
{
	[DynamicSceneResource("Panels/Top/xpBar{Landscape}.object")]
    public partial class XpBarUiControl : UiControl, IXpBar
    {
        private readonly IUserXpProgress _userXpProgress;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IEventAggregator _eventAggregator;
        private readonly SoundManager _soundManager;
        private readonly ActionActivator _actionActivator;
        /// <summary>
        /// Formats the time left until XpMultiplierRibbonEndTime into _left_time_txt. It is driven
        /// only through UpdateXpMultiplierRibbonTime.
        /// </summary>
        private readonly Countdown _xpMultiplierRibbonCountdown;
        
        /// <summary>
        /// Passed as the duration parameter of every progress interpolation built in
        /// CreateProgressAction.
        /// </summary>
        private const float Duration = 600;

        private IGameSession _gameSession;
        
        /// <summary>
        /// Shared by both state-update methods. Whichever of them ran last decides which mode's
        /// animation nodes are checked and driven.
        /// </summary>
        private XpMode _currentXpMode = XpMode.Default;
        /// <summary>
        /// When true, both buy buttons raise XpMultiplierInfoClicked instead of their purchase
        /// events.
        /// </summary>
        private bool _buyXpButtonActivated;
        /// <summary>
        /// Holds the long-bar and short-bar animation node for each mode. It stays empty until
        /// OnInitialize runs.
        /// </summary>
        private readonly Dictionary<XpMode, List<ControlNode>> _progressSkinAnimationSceneObjects = new Dictionary<XpMode, List<ControlNode>>();
        /// <summary>
        /// Doubles as the whitelist of supported modes. The state-update methods ignore any mode
        /// that is not a key here.
        /// </summary>
        private readonly IDictionary<XpMode, string> _xpStatesMapping = new Dictionary<XpMode, string>
        {
            {XpMode.Default, States.Default},
            {XpMode.Double,  States.Double},
            {XpMode.Triple,  States.Triple},
            {XpMode.Quad,  States.Quad}
        };

        private PromotionsGroupView _promotionGroupView;

        public event Action XpMultiplierInfoClicked;
        public event Action BuyDoubleXpClick;
        public event Action BuyTripleXpClick;
        
        public ControlNode PromotionsGroupTooltip => _promotionsIndicatorTooltipContainer;

        public ControlNode XpMultiplierTooltip => _info;
        public DateTime XpMultiplierRibbonEndTime { get; private set; }
        public ContainerNode Node => this;

        /// <summary>
        /// True only when at least one of the current mode's two animation nodes is in the On or
        /// Loop state. Before OnInitialize the table is empty, so this returns false.
        /// </summary>
        private bool IsAnimated
        {
            get
            {
                if (!_progressSkinAnimationSceneObjects.ContainsKey(_currentXpMode)) return false;

                foreach (var node in _progressSkinAnimationSceneObjects[_currentXpMode])
                    if (node.IsInState(States.On) || node.IsInState(States.Loop))
                        return true;

                return false;
            }
        }

        public XpBarUiControl(AbstractNode rootNode, IUserXpProgress progress, IFeaturesChecker featuresChecker, IEventAggregator eventAggregator, SoundManager soundManager)
            : base(rootNode)
        {
            _userXpProgress = progress;
            _featuresChecker = featuresChecker;
            _eventAggregator = eventAggregator;
            _soundManager = soundManager;
            // Runs the progress tween. Each UpdateExperience call replaces its Action rather than
            // queuing a new one.
            _actionActivator = new ActionActivator(Game.FramePulse, null);

            // The first lambda computes the remaining time from the current ribbon end time on
            // each use. The second lambda writes that time as text.
            _xpMultiplierRibbonCountdown = new Countdown(() => XpMultiplierRibbonEndTime - DateTime.Now, t => _left_time_txt.TextRenderer.Text = t.ToTimeWithTotalHoursString());
	    }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each list pairs the long and the short node because both bars are shown and animated
            // together.
            _progressSkinAnimationSceneObjects.Add(XpMode.Default, new List<ControlNode> {_progressLongSkinAnimationDefault, _progressShortSkinAnimationDefault});
            _progressSkinAnimationSceneObjects.Add(XpMode.Double, new List<ControlNode> {_progressLongSkinAnimationDouble, _progressShortSkinAnimationDouble});
            _progressSkinAnimationSceneObjects.Add(XpMode.Triple, new List<ControlNode> {_progressLongSkinAnimationTriple, _progressShortSkinAnimationTriple});
            _progressSkinAnimationSceneObjects.Add(XpMode.Quad, new List<ControlNode> {_progressLongSkinAnimationQuad, _progressShortSkinAnimationQuad});

			_soundManager.Subscribe(_doubleXPBtn, _tripleXPBtn);

			_doubleXPBtn.Clicked += OnBuyDoubleXpBtnOnClicked;
            _tripleXPBtn.Clicked += OnBuyTripleXpBtnOnClicked;
            _progressButton.Clicked += OnXpMultiplierInfoClicked;

			// The string matches the id of the _promoButtonStates node found under
			// _promotionsIndicatorBtn.
			_promotionGroupView = new PromotionsGroupView(_promotionsIndicatorBtn, _eventAggregator, "promoButtonStates");
		}

        public void UpdatePromotions(PromotionsGroupInfo promotionsGroupInfo)
        {
            // The end time is stored before the view updates, so the next countdown update uses
            // the new deadline.
            XpMultiplierRibbonEndTime = promotionsGroupInfo.XpMultiplierRibbonEndTime;
            _promotionGroupView.Update(promotionsGroupInfo);
        }

        public void RemovePromotion(string promotion)
        {
            _promotionGroupView.RemovePromotion(promotion);
        }

        public void MaxBetPromotionSetActive(bool active)
        {
            _promotionGroupView.SetActive(active);
        }

        public void UpdateXpMultiplierRibbonTime()
        {
            _xpMultiplierRibbonCountdown.Update();
        }

        /// <summary>
        /// Must run before Redraw, because UpdateExperience dereferences _gameSession.
        /// </summary>
        public void InitializeData(IGameSession gameSession)
        {
            _gameSession = gameSession;
            // Passing true skips the fade-out on the static path, so an idle bar gets no fade-out
            // on first display.
            UpdateExperience(true);
        }

        public void Redraw()
        {
            UpdateExperience(false);
        }

        protected void SetUserLevelProgress(float progress)
        {
            _progressShort.Numeric.Value = progress;
            _progressLong.Numeric.Value = progress;
        }
        
        /// <summary>
        /// Sets the level label, then moves both bars to the user's current progress. While an
        /// animation runs, the bars are tweened and the fade-out waits until the tween is done.
        /// Otherwise the bars jump to the value, and, except on first display, the current mode's
        /// fade-out is triggered.
        /// </summary>
        protected virtual void UpdateExperience(bool onInitialize)
        {
            _skill.TextRenderer.Text = _gameSession.CurrentLevel.ToCommaSeparatedString();

            var currentProgress = _userXpProgress.Progress;

            if (IsAnimated)
            {
                _actionActivator.Action = CreateProgressAction(currentProgress);
                // The handler is attached to the freshly created action, so a replaced action's
                // handler does not carry over to the next one.
                _actionActivator.Action.Done += FadeOutAnimation;
                _actionActivator.Start();
            }
            else
            {
                SetUserLevelProgress(currentProgress);
                if (!onInitialize)
                    ProgressAnimationFadeOut();
            }
        }

        /// <summary>
        /// Rechecks IsAnimated when the tween ends, so no fade-out is sent if the mode or the node
        /// states changed during the tween.
        /// </summary>
        private void FadeOutAnimation()
        {
            if (IsAnimated)
            {
                ProgressAnimationFadeOut();
            }
        }

        /// <summary>
        /// Tweens from the long bar's current value, not the short one's. Example: long bar at 0.2
        /// and target 0.5; each ValueChange sets both bars to the interpolated value until they
        /// reach 0.5.
        /// </summary>
        protected AbstractIntervalAction CreateProgressAction(float progress)
        {
            var action = new InterpolateIntervalAction<float>().WithParameters(Duration, _progressLong.Numeric.Value, progress, MathHelper.LinearInterpolation);
            action.ValueChange += v => { SetUserLevelProgress(v); };
            return action;
        }

        /// <summary>
        /// An unknown mode returns before any field or node changes. For a known mode, this chooses
        /// the buttons' state, the bar length, and the visibility and enabled state of the buy
        /// buttons.
        /// </summary>
        public virtual void UpdateXpAreaState(XpMode xpMode, bool xpMultiplierFeatureIsActive)
        {
            if (!_xpStatesMapping.ContainsKey(xpMode))
            {
                return;
            }

            _currentXpMode = xpMode;
            _buyXpButtonActivated = xpMultiplierFeatureIsActive;

            // With Quad and an active multiplier, the buttons show their default state instead of
            // the quad state.
            if (xpMode == XpMode.Quad && xpMultiplierFeatureIsActive) XpButtons_Default();
            else _xpButtons.PostStateMachineEvent(_xpStatesMapping[xpMode]);

            // Only Default mode uses the long bar. Every multiplier mode shows the short bar.
            if (xpMode == XpMode.Default) SetBarMode(BarMode.Long);
            else SetBarMode(BarMode.Short);

            _doubleXPBtn.Visible = xpMode == XpMode.Double;
            _tripleXPBtn.Visible = xpMode == XpMode.Triple;

            // When a multiplier is already active, both buy buttons are disabled and clicks route
            // to the info event.
            if (xpMultiplierFeatureIsActive)
            {
                DoubleXPBtn_Dis();
                TripleXPBtn_Dis();
            }
            else
            {
                DoubleXPBtn_Up();
                TripleXPBtn_Up();
            }

            // Example: mode Triple, multiplier active, QuadXPFeature enabled. The triple button
            // was set visible and disabled above; here the buttons return to default, the bar
            // becomes long, and the triple button is hidden.
            if (_featuresChecker.IsEnabled(FeatureType.QuadXPFeature) && xpMultiplierFeatureIsActive && _tripleXPBtn.Visible)
            {
                XpButtons_Default();
                SetBarMode(BarMode.Long);
                _tripleXPBtn.Visible = false;
            }
        }

        private void SetBarMode(BarMode mode)
        {
            switch (mode)
            {
                case BarMode.Long:
                    XpBar_Long();
                    break;
                case BarMode.Short:
                    XpBar_Short();
                    break;
            }
        }

        /// <summary>
        /// Sets the skin mode on both bars. An unknown mode is ignored.
        /// </summary>
        public virtual void UpdateProgressState(bool isMaxBetState, XpMode activatedXpMode)
        {
            if (!_xpStatesMapping.ContainsKey(activatedXpMode)) return;

            _currentXpMode = activatedXpMode;

            // Example: Default mode with max bet on shows the Double skin, and later animations
            // use the Double nodes.
            if (activatedXpMode == XpMode.Default && isMaxBetState)
                _currentXpMode = XpMode.Double;

            _progressShortSkin.PostStateMachineEvent(_xpStatesMapping[_currentXpMode]);
            _progressLongSkin.PostStateMachineEvent(_xpStatesMapping[_currentXpMode]);
        }

        /// <summary>
        /// Each of this method and the two below drives both bars' nodes for the current mode. A
        /// mode outside the four cases does nothing.
        /// </summary>
        public void LoopProgressExperienceAnimation()
        {
            switch (_currentXpMode)
            {
                case XpMode.Default:
                    ProgressShortSkinAnimationDefault_Loop();
                    ProgressLongSkinAnimationDefault_Loop();
                    break;
                case XpMode.Double:
                    ProgressShortSkinAnimationDouble_Loop();
                    ProgressLongSkinAnimationDouble_Loop();
                    break;
                case XpMode.Triple:
                    ProgressShortSkinAnimationTriple_Loop();
                    ProgressLongSkinAnimationTriple_Loop();
                    break;
                case XpMode.Quad:
                    ProgressShortSkinAnimationQuad_Loop();
                    ProgressLongSkinAnimationQuad_Loop();
                    break;
            }
        }

        public void OnProgressExperienceAnimation()
        {
            switch (_currentXpMode)
            {
                case XpMode.Default:
                    ProgressShortSkinAnimationDefault_On();
                    ProgressLongSkinAnimationDefault_On();
                    break;
                case XpMode.Double:
                    ProgressShortSkinAnimationDouble_On();
                    ProgressLongSkinAnimationDouble_On();
                    break;
                case XpMode.Triple:
                    ProgressShortSkinAnimationTriple_On();
                    ProgressLongSkinAnimationTriple_On();
                    break;
                case XpMode.Quad:
                    ProgressShortSkinAnimationQuad_On();
                    ProgressLongSkinAnimationQuad_On();
                    break;
            }
        }

        private void ProgressAnimationFadeOut()
        {
            switch (_currentXpMode)
            {
                case XpMode.Default:
                    ProgressShortSkinAnimationDefault_FadeOut();
                    ProgressLongSkinAnimationDefault_FadeOut();
                    break;
                case XpMode.Double:
                    ProgressShortSkinAnimationDouble_FadeOut();
                    ProgressLongSkinAnimationDouble_FadeOut();
                    break;
                case XpMode.Triple:
                    ProgressShortSkinAnimationTriple_FadeOut();
                    ProgressLongSkinAnimationTriple_FadeOut();
                    break;
                case XpMode.Quad:
                    ProgressShortSkinAnimationQuad_FadeOut();
                    ProgressLongSkinAnimationQuad_FadeOut();
                    break;
            }
        }

		void OnXpMultiplierInfoClicked()
        {
	        XpMultiplierInfoClicked?.Invoke();
        }

		/// <summary>
		/// Both buy handlers check the same flag that UpdateXpAreaState set from
		/// xpMultiplierFeatureIsActive.
		/// </summary>
		private void OnBuyDoubleXpBtnOnClicked()
        {
            if (_buyXpButtonActivated)
            {
                XpMultiplierInfoClicked?.Invoke();
            }
            else
            {
                BuyDoubleXpClick?.Invoke();
            }
        }
        
        private void OnBuyTripleXpBtnOnClicked()
        {
            if (_buyXpButtonActivated)
            {
                XpMultiplierInfoClicked?.Invoke();
            }
            else
            {
                BuyTripleXpClick?.Invoke();
            }
        }

        public Task HideRibbonAsync(CancellationToken token)
        {
            return _promotionGroupView.HideAsync(token);
        }

        public void HideRibbon()
        {
            _promotionGroupView.Hide();
        }

        public void ShowRibbon()
        {
            _promotionGroupView.Show();
        }

        /// <summary>
        /// Runs the base dispose first. The managed cleanup below runs only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // Stops the activator that drives the progress tween.
                _actionActivator.Stop();
                BuyDoubleXpClick = null;
                BuyTripleXpClick = null;
                XpMultiplierInfoClicked = null;
                _promotionGroupView.Dispose();
                _doubleXPBtn.Clicked -= OnBuyDoubleXpBtnOnClicked;
                _tripleXPBtn.Clicked -= OnBuyTripleXpBtnOnClicked;
                _progressButton.Clicked -= OnXpMultiplierInfoClicked;
            }
        }
    }
}
