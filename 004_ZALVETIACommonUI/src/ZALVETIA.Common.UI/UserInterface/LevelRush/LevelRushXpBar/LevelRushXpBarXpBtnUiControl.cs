/*
 * Drives the XP bar: it shows the level and progress, switches the bar and buy button between the
 * default and multiplied XP modes, plays per-mode progress animations, and runs the level-rush
 * ribbon timer and levels-left text. OnInitialize builds the mode-to-animation-node map and hooks
 * the click handlers. InitializeData must precede Redraw because UpdateExperience reads the game
 * session. _currentXpMode, set by UpdateXpAreaState and UpdateProgressState, decides which
 * animation nodes the On, Loop and FadeOut methods and IsAnimated act on. Progress snaps at once
 * when no animation runs, or else tweens and fades out when the tween finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Promotions.Types;
using ZALVETIA.Common.Model.XP;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.Helpers;

namespace ZALVETIA.Common.UI.UserInterface.LevelRush.LevelRushXpBar
{
    public partial class LevelRushXpBarXpBtnUiControl: ILevelRushXpBarUiControl
    {
        private readonly IUserXpProgress _userXpProgress;
        private readonly SoundManager _soundManager;
        private XpMode _currentXpMode = XpMode.Default;
        private readonly ActionActivator _actionActivator;
        /// <summary>
        /// This length is passed to each progress interpolation in CreateAnimation.
        /// </summary>
        private const float Duration = 600;
        /// <summary>
        /// The map stays empty until OnInitialize runs, so IsAnimated returns false before then.
        /// </summary>
        private readonly Dictionary<XpMode, List<ControlNode>> _progressSkinAnimationSceneObjects = new Dictionary<XpMode, List<ControlNode>>();
        /// <summary>
        /// Only these four modes are keys. UpdateXpAreaState ignores any other mode, and
        /// UpdateProgressState's indexer throws KeyNotFoundException on one.
        /// </summary>
        private readonly IDictionary<XpMode, string> _xpStatesMapping = new Dictionary<XpMode, string>
        {
            {XpMode.Default, States.Default},
            {XpMode.Double, States.Double},
            {XpMode.Triple, States.Triple},
            {XpMode.Quad, States.Quad}
        };
        private IGameSession _gameSession;
        /// <summary>
        /// UpdateXpAreaState sets this flag, and the xpButton click handler reads it.
        /// </summary>
        private bool _buyXpButtonActivated;
        
        public event Action XpMultiplierInfoClicked;
        public event Action BuyDoubleXpClick;
        public event Action BuyTripleXpClick;
        public ControlNode PromotionsGroupTooltip => _promotionsIndicatorTooltip;
        public ControlNode XpMultiplierTooltip => _info;
        public ContainerNode TotalProgressIndicatorHolder => _holderLevelBar;
        /// <summary>
        /// Only UpdatePromotions writes this value. It stays default(DateTime) until then.
        /// </summary>
        public DateTime XpMultiplierRibbonEndTime { get; private set; }
        public ContainerNode Node => this;
        public ControlNode CommunicationsTooltipHolder => _toolTip;

        /// <summary>
        /// Returns true if either bar's animation node for the current mode is in On or Loop. A
        /// mode missing from the map returns false.
        /// </summary>
        private bool IsAnimated
        {
            get 
            {
                if (!_progressSkinAnimationSceneObjects.ContainsKey(_currentXpMode)) return false;
                foreach (var node in _progressSkinAnimationSceneObjects[_currentXpMode])
                {
                    if (node.IsInState(States.On) || node.IsInState(States.Loop)) return true;
                }
                return false;
            }
        }

        public LevelRushXpBarXpBtnUiControl(AbstractNode rootNode, IUserXpProgress progress, SoundManager soundManager) : base(rootNode)
        {
            _userXpProgress = progress;
            _soundManager = soundManager;
            // The activator runs one action at a time, ticked from Game.FramePulse.
            // UpdateExperience replaces the action on each animated update.
            _actionActivator = new ActionActivator(Game.FramePulse);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // Dictionary.Add throws ArgumentException if a key already exists, so this setup
            // assumes OnInitialize runs once.
            _progressSkinAnimationSceneObjects.Add(XpMode.Default, new List<ControlNode> {_progressLongSkinAnimationDefault, _progressShortSkinAnimationDefault});
            _progressSkinAnimationSceneObjects.Add(XpMode.Double, new List<ControlNode> {_progressLongSkinAnimationDouble, _progressShortSkinAnimationDouble});
            _progressSkinAnimationSceneObjects.Add(XpMode.Triple, new List<ControlNode> {_progressLongSkinAnimationTriple, _progressShortSkinAnimationTriple});
            _progressSkinAnimationSceneObjects.Add(XpMode.Quad, new List<ControlNode> {_progressLongSkinAnimationQuad, _progressShortSkinAnimationQuad});
            
            _soundManager.Subscribe(_xpButton);
            // xpButton raises either the info event or the buy event. progressButton always raises
            // the info event.
            _xpButton.Clicked += OnBuyXpBtnOnClicked;
            _progressButton.Clicked += OnXpMultiplierInfoClicked;
        }

        public void UpdatePromotions(PromotionsGroupInfo promotionsGroupInfo)
        {
            XpMultiplierRibbonEndTime = promotionsGroupInfo.XpMultiplierRibbonEndTime;
        }

        public void InitializeData(IGameSession gameSession)
        {
            _gameSession = gameSession;
            // Passing true skips the fade-out on the non-animated path, so the first draw does not
            // fade an animation.
            UpdateExperience(true);
        }

        public void SetLevelLeft(int levelLeft)
        {
            // A count of 2 or more picks Levels. 1, 0 or a negative count picks Level. The number
            // itself is always written.
            if (levelLeft > 1)
            {
                LevelsLeftEnding_Levels();
            }
            else
            {
                LevelsLeftEnding_Level();
            }
            _levelValueTxt.TextRenderer.Text = $"{levelLeft}";
        }

        public Task ShowFailChallengeTooltipAsync(CancellationToken token)
        {
            // The returned task comes from posting TimerOut, so the caller can await the ribbon's
            // transition.
            return _levelBarRibbon.PostStateMachineEventAsync(States.TimerOut, token);
        }

        public void UpdateTime(TimeSpan timeSpan)
        {
            // The hh format takes only the hours component, so a span of 1.02:03:04 shows
            // 02:03:04.
            _hours.TextRenderer.Text = $"{timeSpan:hh}";
            _minutes.TextRenderer.Text = $"{timeSpan:mm}";
            _seconds.TextRenderer.Text = $"{timeSpan:ss}";
        }

        public void Redraw()
        {
            UpdateExperience(false);
        }
        
        public void RemovePromotion(string promotion)
        {
        }

        public void MaxBetPromotionSetActive(bool active)
        {
        }

        public void UpdateXpMultiplierRibbonTime()
        {
        }

        private void UpdateExperience(bool onInitialize)
        {
            // This throws if InitializeData has not yet set _gameSession.
            _skill.TextRenderer.Text = _gameSession.CurrentLevel.ToCommaSeparatedString();
            float progress = _userXpProgress.Progress;
            
            // With no animation running, both bars jump straight to the new value.
            if (!IsAnimated)
            {
                _progressShort.Numeric.Value = progress;
                _progressLong.Numeric.Value = progress;
                if (!onInitialize) ProgressAnimationFadeOut();
            }
            else
            {
                // Each tween starts from the bar's current value. For example, 0.2 to 0.5 is
                // linearly interpolated over Duration, and both bars run in parallel.
                _actionActivator.Action = new ParallelInterval(new List<AbstractIntervalAction>
                {
                    CreateAnimation(_progressShort, progress), 
                    CreateAnimation(_progressLong, progress)
                });
                // The handler is attached to the new action only, so a replaced action does not
                // trigger a fade.
                _actionActivator.Action.Done += FadeOutAnimation;
                _actionActivator.Start();
            }
        }

        private void FadeOutAnimation()
        {
            // IsAnimated is checked again at completion because the mode or the animation state
            // may have changed while the tween ran.
            if (!IsAnimated) return;
            ProgressAnimationFadeOut();
        }

        private AbstractIntervalAction CreateAnimation(ProgressBarNode progressBar, float progress)
            {
                var result = new InterpolateIntervalAction<float>().WithParameters(Duration, progressBar.Numeric.Value, progress,
                    MathHelper.LinearInterpolation);
                result.ValueChange += (v) => progressBar.Numeric.Value = v;
                return result;
            }

        public void UpdateXpAreaState(XpMode xpMode, bool xpMultiplierFeatureIsActive)
        {
            // An unmapped mode returns before any field changes.
            if (!_xpStatesMapping.ContainsKey(xpMode)) return;
            _currentXpMode = xpMode;
            _buyXpButtonActivated = xpMultiplierFeatureIsActive;
            if (xpMode == XpMode.Default) XpBar_Long();
            else XpBar_Short();

            // The | operator evaluates both operands. Either Default mode or an active multiplier
            // feature gives Active, so only a multiplied mode without the feature shows Up.
            if (xpMode == XpMode.Default | xpMultiplierFeatureIsActive) XpButton_Active();
            else XpButton_Up();
        }

        public void UpdateProgressState(bool isMaxBetState, XpMode activatedXpMode)
        {
            _currentXpMode = activatedXpMode;
            // In Default mode at max bet, both skins show Double and the map is not used.
            if (activatedXpMode == XpMode.Default & isMaxBetState)
            {
                ProgressShortSkin_Double();
                ProgressLongSkin_Double();
                return;
            }

            _progressShortSkin.PostStateMachineEvent(_xpStatesMapping[activatedXpMode]);
            _progressLongSkin.PostStateMachineEvent(_xpStatesMapping[activatedXpMode]);
        }

        public void LoopProgressExperienceAnimation()
        {
            // A mode outside the four cases sends nothing. The same holds for the On and FadeOut
            // switches below.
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
        
        private void OnXpMultiplierInfoClicked()
        {
            XpMultiplierInfoClicked?.Invoke();
        }

        private void OnBuyXpBtnOnClicked()
        {
            // While the multiplier feature is active, the button opens the multiplier info instead
            // of raising the buy event.
            if (_buyXpButtonActivated)
            {
                XpMultiplierInfoClicked?.Invoke();
                return;
            }

            BuyTripleXpClick?.Invoke();
        }

        public Task HideRibbonAsync(CancellationToken token)
        {
            // Only the Timer and LevelBarInfo states have an outro. Any other state returns an
            // already completed task.
            if (_levelBarRibbon.GetActiveStateId() == States.Timer)
                return _levelBarRibbon.PostStateMachineEventAsync(States.TimerOutro, token).WithCancellation(token);

            if (_levelBarRibbon.GetActiveStateId() == States.LevelBarInfo)
                return _levelBarRibbon.PostStateMachineEventAsync(States.LevelBarOutro, token).WithCancellation(token);
            
            return Task.CompletedTask;
        }

        public void HideRibbon()
        {
            LevelBarRibbon_Empty();
        }

        public void ShowRibbon()
        {
            LevelBarRibbon_Init();
        }

        /// <summary>
        /// Events are cleared and the tween stopped before the base dispose, so no handler or frame
        /// tick runs on disposed nodes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BuyDoubleXpClick = null;
                BuyTripleXpClick = null;
                XpMultiplierInfoClicked = null;
                _soundManager.Unsubscribe(_xpButton);
                _actionActivator.Stop();
                _xpButton.Clicked -= OnBuyXpBtnOnClicked;
                _progressButton.Clicked -= OnXpMultiplierInfoClicked;
            }
            base.Dispose(disposing);
        }
    }
}
