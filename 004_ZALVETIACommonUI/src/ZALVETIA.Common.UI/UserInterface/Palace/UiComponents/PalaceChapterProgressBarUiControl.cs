/*
 * Drives the chapter progress bar scene: InitializeComponents finds named child nodes under the
 * dim root, and the public methods then set label text, animate the bar's numeric value, or send
 * named events to each node's state machine. Progress updates show a lightning effect alongside
 * the bar animation. The "current/target" label is changed before the bar moves. On chapter
 * completion the bar animates to zero while SetChapterProgressTextIteratively counts the label
 * down. The bar maximum set by SetInitialBarConfiguration is read back later as the target by the
 * label updates and the countdown, so that call has to come first.
 */
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    /// <summary>
    /// Scene asset whose node tree InitializeComponents searches by id; every node field below is
    /// resolved from it.
    /// </summary>
    [SceneResource("Palace/UiComponents/chapterProgressBar.object", AsyncStates.None)]
    public class PalaceChapterProgressBarUiControl : UiControl, IDimableWalkthroughComponent
    {
        /// <summary>
        /// Root of the lookups in InitializeComponents and the node whose state machine
        /// DimUiComponentAsync and UndimUiComponentAsync drive.
        /// </summary>
        protected ControlNode _dim;

        protected ControlNode _walkthroughFx;

        protected ControlNode _chapterBarBack;

        protected ControlNode _bgSound;

        protected ControlNode _panel;

        protected ControlNode _title;

        /// <summary>
        /// Holds the season "n/total" text; switched between its default and invisible states.
        /// </summary>
        protected ControlNode _chapterSeasonProgress;

        /// <summary>
        /// Numeric holds minimum, value and maximum; Max is the chapter target that every progress
        /// label reads back.
        /// </summary>
        protected ProgressBarNode _progressBar;

        /// <summary>
        /// State machine for the coin icon animations; AnimateCoinsJumpAsync checks and drives its
        /// reducingJump state.
        /// </summary>
        protected ControlNode _coinStates;

        protected ControlNode _coinsAmount;

        protected ControlNode _chapterAmountTxt;

        protected ContainerNode _nextChaptersCoinAmount;

        protected ContainerNode _prize;

        protected ContainerNode _chapter;

        protected ContainerNode _nextChapter;

        protected ContainerNode _bonus;

        protected BitmapTextNode _chaptersSeasonProgressTxt;

        protected ControlNode _shineAnim;

        /// <summary>
        /// Effect played by LightningReduceAnimationShowAsync and hidden again right after it
        /// finishes.
        /// </summary>
        protected ControlNode _lightningReduceAnim;

        /// <summary>
        /// Short effect used by UpdateProgressAnimated for steps that are not the last one.
        /// </summary>
        protected ControlNode _lightningAnim;

        /// <summary>
        /// Longer effect used by UpdateProgressAnimated when isLastAnimation is true.
        /// </summary>
        protected ControlNode _lightningAnimLong;

        protected ContainerNode _coins;

        protected BitmapTextNode _coinsAmountTxt;

        protected BitmapTextNode _chapterAmount;

        protected BitmapTextNode _nextChaptersReward;

        protected LinearLayoutGroupNode _prizeLine;

        protected BitmapTextNode _chapterTxt;

        protected BitmapTextNode _nextChapterTxt;

        protected BitmapTextNode _bonusTxt;

        public TextRendererNode CurrentChapterCoinsAmount => _coinsAmountTxt;

        public TextRendererNode NextChaptersCoinsAmount => _nextChaptersReward;

        public LinearLayoutGroupNode RewardAreaHolder => _prizeLine;

        /// <summary>
        /// Casts the bar's current numeric value to int, so any fractional part is dropped toward
        /// zero.
        /// </summary>
        public int CurrentProgress => (int) _progressBar.Numeric.Value;

        public PalaceChapterProgressBarUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The chapter label goes to both the chapter and the bonus title texts, so the title's
        /// chapter/bonus transitions show the same wording on both sides.
        /// </summary>
        public void SetChapterLabels(string chapterLabel, string nextChaptersLabel)
        {
            _chapterTxt.TextLineRenderer.Text = chapterLabel;
            _bonusTxt.TextLineRenderer.Text = chapterLabel;
            _nextChapterTxt.TextLineRenderer.Text = nextChaptersLabel;
        }

        /// <summary>
        /// Sets minimum 0, value and maximum in one call; for (3, 10) the bar shows 3 of 10 and the
        /// label reads "3/10".
        /// </summary>
        public void SetInitialBarConfiguration(int currentProgress, int targetProgress)
        {
            _progressBar.Numeric.SetValues(0, currentProgress, targetProgress);

            SetChapterProgressText(currentProgress, targetProgress);
        }

        /// <summary>
        /// Animates the bar from its present value to newProgress while one of two lightning
        /// effects plays, then hides that effect so it can be shown again on the next call.
        /// </summary>
        public async Task UpdateProgressAnimated(int newProgress, bool isLastAnimation, CancellationToken token)
        {
            // Starts from the bar's live value rather than a stored one, so consecutive calls
            // continue from wherever the previous animation left the bar.
            var progressAnimation =
                _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, newProgress, 300);
            
            // Only the long effect runs for the last step of a sequence; earlier steps use the
            // short one.
            Task animationTask;
            if (!isLastAnimation)
            {
                animationTask = _lightningAnim.PostStateMachineEventAsync(States.Show, token);
            }
            else
            {
                animationTask = _lightningAnimLong.PostStateMachineEventAsync(States.Show, token);
            }
            
            // The label jumps to the new value before the bar starts moving, using the bar's Max
            // as the target; for newProgress 7 and Max 10 it reads "7/10".
            SetChapterProgressText(newProgress, (int) _progressBar.Numeric.Max);
            
            // The effect task was started above and is not awaited yet, so the effect and the bar
            // animation run at the same time; the effect is awaited only after the bar finishes.
            await _progressBar.StartActionAsync(progressAnimation, token);
            await animationTask;

            // Hides the same effect that was shown.
            if (!isLastAnimation)
            {
                LightningAnim_Hide();
            }
            else
            {
                LightningAnimLong_Hide();
            }
        }

        /// <summary>
        /// Animates the bar from its current value to 0 with the same duration as a progress step;
        /// the label is not changed here and is counted down by SetChapterProgressTextIteratively.
        /// </summary>
        public Task UpdateProgressBarOnChapterCompletion(CancellationToken token)
        {
            var progressAnimation =
                _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, 0, 300);

            return _progressBar.StartActionAsync(progressAnimation, token);
        }

        /// <summary>
        /// Plays the reduce effect to completion, then sends hide so it is reset.
        /// </summary>
        public async Task LightningReduceAnimationShowAsync(CancellationToken token)
        {
            await _lightningReduceAnim.PostStateMachineEventAsync(States.Show, token);
            LightningReduceAnim_Hide();
        }

        /// <summary>
        /// Counts the label down from Max to 0, one value per wait, while keeping Max as the
        /// target.
        /// </summary>
        public async Task SetChapterProgressTextIteratively(CancellationToken token)
        {
            var maxProgress = (int) _progressBar.Numeric.Max;
            // Integer division spreads roughly 1300 units over the countdown; with Max 10 each
            // step waits 130, and the loop runs 11 times (10 down to 0). If Max is above 1300 the
            // wait per step is 0.
            var iterationDuration = 1300 / maxProgress;
            
            for (var i = maxProgress; i >= 0; --i)
            {
                SetChapterProgressText(i, maxProgress);
                
                // Waits on the bar's frame pulse and honours the token between steps.
                await GameTimer.Wait(iterationDuration, _progressBar.FramePulse, token);
            }
        }

        /// <summary>
        /// Writes "room/total", e.g. "4/12", and makes the season indicator visible through its
        /// default state.
        /// </summary>
        public void SetSeasonProgressIndication(int numberOfCurrentRoomInSeason, int totalRegularChaptersAmount)
        {
            _chaptersSeasonProgressTxt.TextLineRenderer.Text = $"{numberOfCurrentRoomInSeason}/{totalRegularChaptersAmount}";
            ChapterSeasonProgress_Default();
        }
        
        internal void HideSeasonProgressIndication()
        {
            ChapterSeasonProgress_Invisible();
        }

        /// <summary>
        /// Shared by every path that updates the chapter counter text, formatted as
        /// "current/target".
        /// </summary>
        private void SetChapterProgressText(int currentProgress, int targetProgress)
        {
            _chapterAmount.TextLineRenderer.Text = $"{currentProgress}/{targetProgress}";
        }

        /// <summary>
        /// Returns the task of the title's bonus-to-chapter transition so callers can await it.
        /// </summary>
        public Task TitleBonusToChapterAsync(CancellationToken token)
        {
            return _title.PostStateMachineEventAsync(States.BonusToChapter, token);
        }
        
        public Task TitleChapterToBonusAsync(CancellationToken token)
        {
            return _title.PostStateMachineEventAsync(States.ChapterToBonus, token);
        }

        /// <summary>
        /// Switches the panel to its under-construction state and hides the season indicator.
        /// </summary>
        public void HideBar()
        {
            Panel_UnderConstruction();
            ChapterSeasonProgress_Invisible();
        }

        /// <summary>
        /// Plays the jump only when the coins are not already in that state, then returns them to
        /// default in either case.
        /// </summary>
        public async Task AnimateCoinsJumpAsync(CancellationToken token)
        {
            if (!_coinStates.IsInState(States.ReducingJump))
            {
                await _coinStates.PostStateMachineEventAsync(States.ReducingJump, token);
            }
            
            CoinStates_Default();
        }

        /// <summary>
        /// Single-coin rewards use the plain next-chapter panel state; any other reward uses the
        /// formula variant.
        /// </summary>
        public void StartRegularChapterRotation(bool isSingleCoinsReward)
        {
            if (isSingleCoinsReward)
            {
                Panel_RegularChapterNext();
            }
            else
            {
                Panel_RegularChapterNextFormula();
            }
        }

        /// <summary>
        /// Returns the panel to the progress view and the title to the chapter label right away.
        /// </summary>
        public void StopRotationToCurrentChapterReward()
        {
            Panel_Progress();
            Title_Chapter();
        }

        /// <summary>
        /// Same single-coin versus formula choice as StartRegularChapterRotation, but switches to
        /// the static variants.
        /// </summary>
        public void StopRotationToSeasonReward(bool isSingleCoinsReward)
        {
            if (isSingleCoinsReward)
            {
                Panel_RegularChapterNextStatic();
            }
            else
            {
                Panel_RegularChapterNextFormulaStatic();
            }
        }
        
        /// <summary>
        /// Awaitable dim used by the walkthrough; completes when the dim node's "on" transition
        /// finishes.
        /// </summary>
        public Task DimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.On, token);
        }

        public Task UndimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.Off, token);
        }

        /// <summary>
        /// Highlight and unhighlight for the walkthrough switch the effect node between show and
        /// default.
        /// </summary>
        public void HighlightComponent()
        {
            WalkthroughFx_Show();
        }

        public void UnhighlightComponent()
        {
            WalkthroughFx_Default();
        }
        
        /// <summary>
        /// The methods from here on send a string event to one node's state machine and return
        /// nothing to await; each string matches a States constant.
        /// </summary>
        public void Dim_Default()
        {
            _dim.StateMachine.SendEvent("default");
        }
        
        public void Dim_On()
        {
            _dim.StateMachine.SendEvent("on");
        }
        
        public void Dim_Off()
        {
            _dim.StateMachine.SendEvent("off");
        }
        
        public void Dim_Dimmed()
        {
            _dim.StateMachine.SendEvent("dimmed");
        }

        public void WalkthroughFx_Default()
        {
            _walkthroughFx.StateMachine.SendEvent("default");
        }
        
        public void WalkthroughFx_Show()
        {
            _walkthroughFx.StateMachine.SendEvent("show");
        }

        public void ChapterBarBack_Default()
        {
            _chapterBarBack.StateMachine.SendEvent("default");
        }
        
        public void ChapterBarBack_Bonus()
        {
            _chapterBarBack.StateMachine.SendEvent("bonus");
        }


        /// <summary>
        /// Background sound node states: regular, bonus round or muted.
        /// </summary>
        public void BgSound_Regular()
        {
            _bgSound.StateMachine.SendEvent("regular");
        }
        
        public void BgSound_BonusRound()
        {
            _bgSound.StateMachine.SendEvent("bonus_round");
        }
        
        public void BgSound_Mute()
        {
            _bgSound.StateMachine.SendEvent("mute");
        }


        /// <summary>
        /// Panel states select which reward or progress view the panel shows.
        /// </summary>
        public void Panel_Progress()
        {
            _panel.StateMachine.SendEvent("progress");
        }
        
        public void Panel_RegularChapterNext()
        {
            _panel.StateMachine.SendEvent("regularChapterNext");
        }
        
        public void Panel_RegularChapterCurrent()
        {
            _panel.StateMachine.SendEvent("regularChapterCurrent");
        }
        
        public void Panel_RegularChapterNextFormula()
        {
            _panel.StateMachine.SendEvent("regularChapterNextFormula");
        }
        
        public void Panel_RegularChapterCurrentFormula()
        {
            _panel.StateMachine.SendEvent("regularChapterCurrentFormula");
        }
        
        public void Panel_UnderConstruction()
        {
            _panel.StateMachine.SendEvent("underConstruction");
        }
        
        public void Panel_RegularChapterNextStatic()
        {
            _panel.StateMachine.SendEvent("regularChapterNextStatic");
        }
        
        public void Panel_RegularChapterNextFormulaStatic()
        {
            _panel.StateMachine.SendEvent("regularChapterNextFormulaStatic");
        }


        public void ShineAnim_Hide()
        {
            _shineAnim.StateMachine.SendEvent("hide");
        }
        
        public void ShineAnim_Show()
        {
            _shineAnim.StateMachine.SendEvent("show");
        }


        public void LightningReduceAnim_Hide()
        {
            _lightningReduceAnim.StateMachine.SendEvent("hide");
        }
        
        public void LightningReduceAnim_Show()
        {
            _lightningReduceAnim.StateMachine.SendEvent("show");
        }


        public void LightningAnim_Hide()
        {
            _lightningAnim.StateMachine.SendEvent("hide");
        }
        
        public void LightningAnim_Show()
        {
            _lightningAnim.StateMachine.SendEvent("show");
        }


        public void LightningAnimLong_Hide()
        {
            _lightningAnimLong.StateMachine.SendEvent("hide");
        }
        
        public void LightningAnimLong_Show()
        {
            _lightningAnimLong.StateMachine.SendEvent("show");
        }


        /// <summary>
        /// Coin animation states.
        /// </summary>
        public void CoinStates_Default()
        {
            _coinStates.StateMachine.SendEvent("default");
        }
        
        public void CoinStates_Anim()
        {
            _coinStates.StateMachine.SendEvent("anim");
        }
        
        public void CoinStates_AnimChange()
        {
            _coinStates.StateMachine.SendEvent("animChange");
        }
        
        public void CoinStates_AnimLong()
        {
            _coinStates.StateMachine.SendEvent("animLong");
        }
        
        public void CoinStates_Reducing()
        {
            _coinStates.StateMachine.SendEvent("reducing");
        }
        
        public void CoinStates_ReducingJump()
        {
            _coinStates.StateMachine.SendEvent("reducingJump");
        }


        public void CoinsAmount_Default()
        {
            _coinsAmount.StateMachine.SendEvent("default");
        }
        
        public void CoinsAmount_AmountReducing()
        {
            _coinsAmount.StateMachine.SendEvent("amountReducing");
        }


        public void ChapterAmountTxt_Default()
        {
            _chapterAmountTxt.StateMachine.SendEvent("default");
        }
        
        public void ChapterAmountTxt_Anim()
        {
            _chapterAmountTxt.StateMachine.SendEvent("anim");
        }


        /// <summary>
        /// Title states; the async title methods above trigger the chapter/bonus transitions and
        /// can be awaited.
        /// </summary>
        public void Title_Chapter()
        {
            _title.StateMachine.SendEvent("chapter");
        }
        
        public void Title_Bonus()
        {
            _title.StateMachine.SendEvent("bonus");
        }
        
        public void Title_NextChapter()
        {
            _title.StateMachine.SendEvent("nextChapter");
        }
        
        public void Title_ChapterToBonus()
        {
            _title.StateMachine.SendEvent("chapterToBonus");
        }
        
        public void Title_BonusToChapter()
        {
            _title.StateMachine.SendEvent("bonusToChapter");
        }
        
        public void Title_ChapterToNextChapter()
        {
            _title.StateMachine.SendEvent("chapterToNextChapter");
        }
        
        public void Title_NextChapterToChapter()
        {
            _title.StateMachine.SendEvent("nextChapterToChapter");
        }
        
        public void Title_Empty()
        {
            _title.StateMachine.SendEvent("empty");
        }


        public void ChapterSeasonProgress_Default()
        {
            _chapterSeasonProgress.StateMachine.SendEvent("default");
        }
        
        public void ChapterSeasonProgress_Invisible()
        {
            _chapterSeasonProgress.StateMachine.SendEvent("invisible");
        }

        /// <summary>
        /// Lookups are nested: later searches run inside nodes found earlier (dim, panel, title,
        /// progress bar and others), so the order of these lines matters. The base initialization
        /// runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>("dim");
            _walkthroughFx = _dim.FindById<ControlNode>("walkthroughFx");
            _chapterBarBack = _dim.FindById<ControlNode>("chapterBarBack");
            _bgSound = _dim.FindById<ControlNode>("bgSound");
            _panel = _dim.FindById<ControlNode>("panel");
            _title = _dim.FindById<ControlNode>("title");
            _chapterSeasonProgress = _dim.FindById<ControlNode>("chapterSeasonProgress");
            _progressBar = _panel.FindById<ProgressBarNode>("progressBar");
            _coinStates = _panel.FindById<ControlNode>("coinStates");
            _coinsAmount = _panel.FindById<ControlNode>("coinsAmount");
            _chapterAmountTxt = _panel.FindById<ControlNode>("chapterAmountTxt");
            _nextChaptersCoinAmount = _panel.FindById<ContainerNode>("nextChaptersCoinAmount");
            _prize = _panel.FindById<ContainerNode>("prize");
            _chapter = _title.FindById<ContainerNode>("chapter");
            _nextChapter = _title.FindById<ContainerNode>("nextChapter");
            _bonus = _title.FindById<ContainerNode>("bonus");
            _chaptersSeasonProgressTxt = _chapterSeasonProgress.FindById<BitmapTextNode>("chaptersSeasonProgressTxt");
            _shineAnim = _progressBar.FindById<ControlNode>("shineAnim");
            _lightningReduceAnim = _progressBar.FindById<ControlNode>("lightningReduceAnim");
            _lightningAnim = _progressBar.FindById<ControlNode>("lightningAnim");
            _lightningAnimLong = _progressBar.FindById<ControlNode>("lightningAnimLong");
            _coins = _coinStates.FindById<ContainerNode>("coins");
            _coinsAmountTxt = _coinsAmount.FindById<BitmapTextNode>("coinsAmountTxt");
            _chapterAmount = _chapterAmountTxt.FindById<BitmapTextNode>("chapterAmount");
            _nextChaptersReward = _nextChaptersCoinAmount.FindById<BitmapTextNode>("nextChaptersReward");
            _prizeLine = _prize.FindById<LinearLayoutGroupNode>("prizeLine");
            _chapterTxt = _chapter.FindById<BitmapTextNode>("chapterTxt");
            _nextChapterTxt = _nextChapter.FindById<BitmapTextNode>("nextChapterTxt");
            _bonusTxt = _bonus.FindById<BitmapTextNode>("bonusTxt");

            base.InitializeComponents();
        }
        
        /// <summary>
        /// Event and state names used both by the string-sending methods and by
        /// PostStateMachineEventAsync and IsInState.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Show = "show";
            public const string Bonus = "bonus";
            public const string Regular = "regular";
            public const string BonusRound = "bonus_round";
            public const string Mute = "mute";
            public const string Progress = "progress";
            public const string RegularChapterNext = "regularChapterNext";
            public const string RegularChapterCurrent = "regularChapterCurrent";
            public const string RegularChapterNextFormula = "regularChapterNextFormula";
            public const string RegularChapterCurrentFormula = "regularChapterCurrentFormula";
            public const string UnderConstruction = "underConstruction";
            public const string RegularChapterNextStatic = "regularChapterNextStatic";
            public const string RegularChapterNextFormulaStatic = "regularChapterNextFormulaStatic";
            public const string Hide = "hide";
            public const string Anim = "anim";
            public const string AnimChange = "animChange";
            public const string AnimLong = "animLong";
            public const string Reducing = "reducing";
            public const string ReducingJump = "reducingJump";
            public const string AmountReducing = "amountReducing";
            public const string Chapter = "chapter";
            public const string NextChapter = "nextChapter";
            public const string ChapterToBonus = "chapterToBonus";
            public const string BonusToChapter = "bonusToChapter";
            public const string ChapterToNextChapter = "chapterToNextChapter";
            public const string NextChapterToChapter = "nextChapterToChapter";
            public const string Empty = "empty";
            public const string Invisible = "invisible";
        }
    }
}
