/*
 * Controls an album screen's top panel, which is built from a scene object resource.
 * InitializeComponents looks up named child nodes once, walking down from parent to child. The
 * public methods then switch the panel between album, group, star converter, bingo and extra set
 * layouts. They do this by writing text fields and sending string events to the state machines on
 * those nodes. Clicks on the close, menu, info and back buttons are re-raised as C# events, and a
 * "ShowLootLiftAnim" event from the formula holder is re-raised as ShowLootLiftIdleAnimation.
 * Every node field is read by OnInitialize and the other methods, so InitializeComponents must
 * have filled them first.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.TopPanel;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;
using AbstractNode = Monosyne.Scene.V3.AbstractNode;

using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.TopPanel
{
    /// <summary>
    /// Binds this control to the scene object at ResourcePath; every node id looked up in
    /// InitializeComponents has to exist in that resource.
    /// </summary>
    [DynamicSceneResource(ResourcePath, AsyncStates.None)]
    public class GenericAlbumTopPanelUiControl : UiControl, IAlbumTopPanelUiControl
    {
        private const string ResourcePath = "{GenericAlbum}/TopPanel/topPanel.object";
        /// <summary>
        /// Duration passed to the progress bar animation in SetProgressAnimatedAsync; the bingo
        /// reward count-up in UpgradeTopPanelRewardAsync uses its own literal 3000 instead.
        /// </summary>
        private const int ProgressUpdateAnimationDuration = 500;
        /// <summary>
        /// Divisor used by ComputeProgressBarValue when albumSetsCount is zero, so that no division
        /// by zero occurs: 3 collected with 0 sets gives 3 / 12 = 0.25.
        /// </summary>
        private const int DefaultGroupCount = 12;

        /// <summary>
        /// Node references assigned in InitializeComponents; each is searched under the parent
        /// named there, so the nesting in the resource must match that chain.
        /// </summary>
        protected ControlNode _bg;
        protected ControlNode _progressBarSound;
        protected ControlNode _topInfoTooltipHolder;
        protected ControlNode _counterStates;
        protected ControlNode _panelBgStates;
        protected BitmapTextNode _itemsCounterMain;
        protected ContainerNode _center;
        protected ControlNode _pbStates;
        protected RenderStatesNode _side_L;
        protected RenderStatesNode _side_R;
        protected ControlNode _dustStates;
        protected ControlNode _glowCapsulStates;
        protected ControlNode _borderCapsulStatesR;
        protected ControlNode _borderCapsulStatesL;
        protected ControlNode _arrowAnim;
        protected ControlNode _capsulColor;
        protected ControlNode _statesCapsule;
        protected ProgressBarNode _progressbar;
        protected BitmapTextNode _pbTxt;
        protected ControlNode _logoStates;
        protected ButtonNode _menuButton;
        protected ControlNode _buttonStatesContainer;
        protected ControlNode _closeButtonStates;
        protected ContainerNode _dropDownHolder;
        protected ControlNode _fakeBtn;
        protected RenderStatesNode _capsuleTxt;
        protected RenderStatesNode _completeAllGroupsTxt;
        protected BitmapTextNode _starConverterTxt;
        protected MultilineBitmapTextNode _groupTxtCapsule;
        protected BitmapTextNode _groupRewardTxt;
        protected BitmapTextNode _groupNameTxtCompleted;
        protected ControlNode _formulaHolderStates;
        protected ControlNode _badgeRewardStates;
        protected ControlNode _multiplierBadge;
        protected ControlNode _tipStates;
        protected ControlNode _glowStates;
        protected ContainerNode _eliteLogo;
        protected MultilineBitmapTextNode _groupName;
        protected ButtonNode _backBtn;
        protected ContainerNode _timerPlaceholder;
        protected ContainerNode _starShopHolder;
        protected ButtonNode _infoButton;
        protected ButtonNode _closeBtn;
        protected ContainerNode _capsuleTxtcapsuleTxt;
        protected BitmapTextNode _hoursTxt;
        protected BitmapTextNode _minutesTxt;
        protected BitmapTextNode _secondsTxt;
        protected MultilineBitmapTextNode _topPanelCapsulePrizeText;
        protected BitmapTextNode _rewardTxt;
        protected BitmapTextNode _rewardLineText;
        protected MultilineBitmapTextNode _txtComplete;
        protected LinearLayoutGroupNode _itemsHolder;
        protected BitmapTextNode _biggerRewardTxt;
        protected BitmapTextNode _multiplier;
        protected MultilineBitmapTextNode _text;
        protected BitmapTextNode _rewardBingoText;

        /// <summary>
        /// Raised from the button Clicked handlers wired in OnInitialize; a click with no
        /// subscriber is ignored.
        /// </summary>
        public event Action CloseButtonClicked;
        public event Action InfoButtonClicked;
        public event Action MenuButtonClicked;
        public event Action BackButtonClicked;
        /// <summary>
        /// Raised when the formula holder's state machine emits the "ShowLootLiftAnim" event,
        /// through the filter added in OnInitialize.
        /// </summary>
        public event Action ShowLootLiftIdleAnimation;

        public ProgressBarNode ProgressBar => _progressbar;
        public Game ControlGame => Game;
        public ContainerNode BackgroundNode => _panelBgStates;
        /// <summary>
        /// This panel has no cover node, so callers get null here.
        /// </summary>
        public ContainerNode CoverNode => null;
        /// <summary>
        /// The dropdown holder sits under side_R, next to the menu button.
        /// </summary>
        public ContainerNode MenuPlaceholder => _dropDownHolder;
        public ContainerNode StarShopButtonHolder => _starShopHolder;
        public MultilineBitmapTextNode DefaultCapsuleTextField => _text;
        public MultilineBitmapTextNode CompletedCapsuleTextField => _txtComplete;
        public ContainerNode TimerPlaceholder => _timerPlaceholder;
        public LinearLayoutGroupNode FormulaHolder => _itemsHolder;
        public MultilineBitmapTextNode PrizeCapsuleTextField => _topPanelCapsulePrizeText;

        /// <summary>
        /// Write-only; formats the value with comma grouping into rewardTxt, which lives under
        /// completeAllGroupsTxt.
        /// </summary>
        public long Reward { set => _rewardTxt.TextRenderer.Text = value.ToCommaSeparatedString(); }
        /// <summary>
        /// Write-only; fills groupRewardTxt inside the capsule. SetGroupInfo sets it after
        /// switching the capsule to its group text state.
        /// </summary>
        public long GroupPageReward { set => _groupRewardTxt.TextRenderer.Text = value.ToCommaSeparatedString(); }
        /// <summary>
        /// Writes the name shown under logoStates, which is separate from the capsule's group name
        /// fields set by SetGroupInfo and SetCompletedGroupInfo.
        /// </summary>
        public string GroupName { set => _groupName.TextRenderer.Text = value; }

        /// <summary>
        /// Only hands the root node to the base class; the node fields stay null until
        /// InitializeComponents runs.
        /// </summary>
        public GenericAlbumTopPanelUiControl([NotNull] AbstractNode rootNode) : base(rootNode)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Each lambda reads the event field when the click happens rather than when it is
            // subscribed, so handlers added to CloseButtonClicked and the others after
            // initialization still receive clicks.
            _closeBtn.Clicked += () => CloseButtonClicked?.Invoke();
            _menuButton.Clicked += () => MenuButtonClicked?.Invoke();
            _infoButton.Clicked += () => InfoButtonClicked?.Invoke();
            _backBtn.Clicked += () => BackButtonClicked?.Invoke();
            // Clearing first leaves this filter as the only one on the formula holder: any filter
            // already attached is dropped, and running this again will not stack a duplicate.
            _formulaHolderStates.EventFilters.Clear();
            _formulaHolderStates.EventFilters.Add(new EventFilterByEventName("ShowLootLiftAnim",
           () => ShowLootLiftIdleAnimation?.Invoke()));
        } 

        public void HideCoverState()
        {

        }

        /// <summary>
        /// Sets three independent state machines (logo, close button, right-side button container)
        /// to their album-level states; their order does not matter because no state is shared
        /// between them.
        /// </summary>
        public void SetAlbumState()
        {
            LogoStates_AlbumLogo();
            CloseButtonStates_OnAlbum();
            ButtonStatesContainer_Spares();
        }

        /// <summary>
        /// Chooses between the two album capsule layouts: completed shows
        /// capsule_complete_all_group, otherwise album_capsule_txt.
        /// </summary>
        public void UpdateCapsuleState(bool isCompleted)
        {
            if (isCompleted)
            {
                StatesCapsule_CapsuleCompleteAllGroup();
                return;
            }
            StatesCapsule_AlbumCapsuleTxt();
        }

        /// <summary>
        /// Hiding uses "hide" only when the counter is actually shown (show or showStaticCounter)
        /// and "empty" otherwise. Showing sends "show" only from a non-shown state. For example,
        /// false while in "show" sends hide; false while in "empty" sends empty again; true while
        /// in "showStaticCounter" sends nothing.
        /// </summary>
        public void UpdateItemsCounter(bool visible)
        {
            if (visible == false)
            {
                if (_counterStates.IsInState("show") || _counterStates.IsInState("showStaticCounter"))
                {
                    CounterStates_Hide();
                    return;
                }
            }

            // Reached only when the counter is hidden and is not in a shown state, so it jumps
            // straight to empty.
            if (visible == false)
            {
                CounterStates_Empty();
                return;
            }

            // The guard stops repeated visible calls from sending "show" again to a counter that
            // is already shown, whether animated or static.
            if (_counterStates.IsInState("show") == false && _counterStates.IsInState("showStaticCounter") == false)
            {
                CounterStates_Show();
            }
        }

        public Task ShowBgStateAndCounterAsync(bool withInitAnimation, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Formats with comma grouping, e.g. 12500 becomes "12,500"; PrepareIconsForStarConverter
        /// resets it to 0.
        /// </summary>
        public void SetStarBalanceInCapsule(int starBalance)
        {
            _starConverterTxt.TextRenderer.Text = starBalance.ToCommaSeparatedString();

        }

        public Task ShowCoverAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the task from PostStateMachineEventAsync so the caller can await it with a
        /// token. StatesCapsule_StarsConverterCapsuleAnim sends the same event name through
        /// StateMachine.SendEvent and returns nothing.
        /// </summary>
        public Task StarConverterCapsuleAnimAsync(CancellationToken token)
        {
            return _statesCapsule.PostStateMachineEventAsync("stars_converter_capsule_anim", token);
        }

        /// <summary>
        /// Switches the capsule to group_capsule_txt and then fills the group name and the
        /// comma-formatted reward shown in that state.
        /// </summary>
        public void SetGroupInfo(string groupName, long groupReward)
        {
            StatesCapsule_GroupCapsuleTxt();
            _groupTxtCapsule.TextRenderer.Text = groupName;
            GroupPageReward = groupReward;
        }

        /// <summary>
        /// Switches the capsule to group_capsule_complete and writes the name into
        /// groupNameTxtCompleted; the reward field is left untouched.
        /// </summary>
        public void SetCompletedGroupInfo(string groupName)
        {
            StatesCapsule_GroupCapsuleComplete();
            _groupNameTxtCompleted.TextRenderer.Text = groupName;
        }

        /// <summary>
        /// Goes through the GroupName setter, so the text lands in the logo area, not in the
        /// capsule.
        /// </summary>
        public void SetGroupLogoInfo(string groupName)
        {
            GroupName = groupName;
        }

        /// <summary>
        /// Shows collected first, then total: 5 of 20 cards gives "5/20". Values are not clamped,
        /// so 25 of 20 shows "25/20".
        /// </summary>
        public void SetTotalItemsCount(int cardCount, int collectedCardCount)
        {
            _itemsCounterMain.TextRenderer.Text = $"{collectedCardCount}/{cardCount}";
        }

        public void ResetMenuButtonVisibility()
        {

        }

        /// <summary>
        /// Writes the plain number (3 becomes "3") before switching the badge on, so the value is
        /// already set when the badge appears.
        /// </summary>
        public void ShowMultiplierBadgeValue(int rewardMultiplier)
        {
            _multiplier.TextRenderer.Text = rewardMultiplier.ToString();
            MultiplierBadge_On();
        }

        /// <summary>
        /// Switches the badge on or off without changing its text, which keeps the value from the
        /// last ShowMultiplierBadgeValue call.
        /// </summary>
        public void SetMultiplierBadgeState(bool badgeVisible)
        {
            if (badgeVisible)
            {
                MultiplierBadge_On();
                return;
            }

            MultiplierBadge_Off();
        }

        /// <summary>
        /// Posts the star converter jump event to the capsule and returns the task so the caller
        /// can await it with the token.
        /// </summary>
        public Task RunSparesJumpAnimAsync(CancellationToken cancellationToken)
        {
            return _statesCapsule.PostStateMachineEventAsync("stars_converter_capsule_jump", cancellationToken);
        }

        public void ShowBackgroundWithoutAnimation()
        {
            PanelBgStates_StaticShow();
        }

        /// <summary>
        /// Picks the left-side logo: the group logo, or the back button state that shows backBtn.
        /// The close button and right-side container then get the same states as in SetAlbumState.
        /// </summary>
        public void PrepareGroupStateControls(bool showGroupLogo)
        {
            if (showGroupLogo)
            {
                LogoStates_GroupLogo();
            }
            else
            {
                LogoStates_BackBtn();
            }
            
            CloseButtonStates_OnAlbum();
            ButtonStatesContainer_Spares();
        }

        /// <summary>
        /// Only hides the multiplier badge; the capsule and logo are left as they are.
        /// </summary>
        public void PrepareStarConverterStateControls()
        {            
            MultiplierBadge_Off();
        }

        /// <summary>
        /// Puts the star shop logo on the left, zeroes the capsule balance text, and switches the
        /// right-side container from spares to info.
        /// </summary>
        public void PrepareIconsForStarConverter()
        {
            LogoStates_StarShopLogo();
            SetStarBalanceInCapsule(0);
            ButtonStatesContainer_Info();
        }

        /// <summary>
        /// Both reward texts are written whatever the mode, so a later capsule change (e.g. in
        /// UpgradeTopPanelRewardAsync) shows current values. The mode only picks the capsule state:
        /// Common shows the line reward, LastTileLeft the bingo reward, BoardFinished the completed
        /// bingo. Any other value leaves the capsule state unchanged.
        /// </summary>
        public void SetBingoBoardState(long nextRewardAmount, long bingoReward, BingoTopPanelMode mode)
        {
            LogoStates_BingoLogo();
            ButtonStatesContainer_Info();
            _rewardBingoText.TextRenderer.Text = bingoReward.ToCommaSeparatedString();
            _rewardLineText.TextRenderer.Text = nextRewardAmount.ToCommaSeparatedString();
            switch (mode)
            {
                case BingoTopPanelMode.Common:
                    StatesCapsule_LineRewardTransitionStatic();
                    break;
                case BingoTopPanelMode.LastTileLeft:
                    StatesCapsule_BingoRewardStatic();
                    break;
                case BingoTopPanelMode.BoardFinished:
                    StatesCapsule_CompletedBingo();
                    break;
            }
        }

        /// <summary>
        /// Switches the capsule to the static line reward and counts rewardLineText's digits up to
        /// configNextBingoReward (duration 3000), then returns to lineRewardTransitionStatic. If
        /// the await throws, for instance on cancellation, the last step is skipped and the capsule
        /// stays in lineRewardStatic.
        /// </summary>
        public async Task UpgradeTopPanelRewardAsync(long configNextBingoReward, CancellationToken cancellationToken)
        {
            StatesCapsule_LineRewardStatic();
            var anim = _rewardLineText.GetAnimateTextLabelDigitActionV3(configNextBingoReward, 3000);
            await this.StartActionAsync(anim, cancellationToken);
            StatesCapsule_LineRewardTransitionStatic();
        }

        /// <summary>
        /// Also forces the bar node visible, in case SetProgressBarVisibility(false) hid it
        /// earlier. The bar value and the label are set from the same counts, so they agree at
        /// once.
        /// </summary>
        public void SetProgressWithoutAnimation(int albumSetsCount, int collectedGroupsCount)
        {
            PbStates_PbStatic();
            SetProgressBarVisibility(true);
            _progressbar.Numeric.Value = ComputeProgressBarValue(albumSetsCount, collectedGroupsCount);
            SetPbBarText(albumSetsCount, collectedGroupsCount);
        }

        /// <summary>
        /// Animates from the bar's current value to the new fraction. Unlike the static path, it
        /// does not change node visibility and accepts no cancellation token. The label still shows
        /// the old counts until the animation ends. The tip is switched on here and is not switched
        /// off.
        /// </summary>
        public async Task SetProgressAnimatedAsync(int albumSetsCount, int collectedGroupsCount)
        {
            PbStates_PbAction();
            var anim = _progressbar.GetAnimateProgressBarValueAction(_progressbar.Numeric.Value, ComputeProgressBarValue(albumSetsCount, collectedGroupsCount), ProgressUpdateAnimationDuration);
            TipStates_TipOn();
            await _progressbar.StartActionAsync(anim);
            SetPbBarText(albumSetsCount, collectedGroupsCount);
            PbStates_PbBack();
        }

        /// <summary>
        /// Sends pbOff to the bar's state machine; this is separate from SetProgressBarVisibility,
        /// which sets the node's Visible flag directly.
        /// </summary>
        public void SetProgressBarOff()
        {
            PbStates_PbOff();
        }

        public void SetProgressBarVisibility(bool isVisible)
        {
            _pbStates.Visible = isVisible;
        }

        /// <summary>
        /// Uses the album-level close and button states, shows the extra set logo, and shows the
        /// rewards formula without the idle animation (the default argument).
        /// </summary>
        public void SetExtraSetState()
        {
            CloseButtonStates_OnAlbum();
            ButtonStatesContainer_Spares();
            LogoStates_ExtraSetLogo();
            ShowExtraSetRewardsFormula();
        }

        /// <summary>
        /// The capsule has to enter formulaHolder so that the formula holder is the active content;
        /// then the holder's own machine gets formula (with idle animation) or formulaStatic. These
        /// calls use PostStateMachineEvent, not StateMachine.SendEvent as the wrappers below do.
        /// </summary>
        public void ShowExtraSetRewardsFormula(bool withIdleAnim = false)
        {
            _statesCapsule.PostStateMachineEvent("formulaHolder");            
            _formulaHolderStates.PostStateMachineEvent(withIdleAnim ? States.Formula : States.FormulaStatic);
        }

        /// <summary>
        /// Uses the same posting path as ShowExtraSetRewardsFormula; StatesCapsule_PromoTxtHolder
        /// sends the same name through StateMachine.SendEvent.
        /// </summary>
        public void ShowPromoText()
        {
            _statesCapsule.PostStateMachineEvent("promoTxtHolder");
        }

        /// <summary>
        /// Starts the dust in animation only; DustStates_DustOut and DustStates_DustOff are
        /// separate calls.
        /// </summary>
        public void ShowLootLiftDustAnimation()
        {
            DustStates_DustIn();
        }

        /// <summary>
        /// Sends init to the background; ShowBackgroundWithoutAnimation sends staticShow to the
        /// same machine.
        /// </summary>
        public void ShowIntroAnimation()
        {
            PanelBgStates_Init();
        }

        private void SetPbBarText(int albumSetsCount, int collectedGroupsCount)
        {
            // Same collected/total order as SetTotalItemsCount: 4 of 12 groups gives "4/12".
            _pbTxt.TextRenderer.Text = $"{collectedGroupsCount}/{albumSetsCount}";
        }

        private float ComputeProgressBarValue(int albumSetsCount, int collectedGroupsCount)
        {
            // Float division, not integer division, so 3 of 12 gives 0.25 rather than 0. Zero sets
            // divides by DefaultGroupCount. The result is not clamped: 15 of 12 gives 1.25.
            return (float)collectedGroupsCount / (float)(albumSetsCount != 0 ? albumSetsCount : DefaultGroupCount);
        }
        
        /// <summary>
        /// Each one-line method from here on sends one literal event name to one node's state
        /// machine. These names repeat the constants in States, so renaming a state in the resource
        /// means updating both places.
        /// </summary>
        public void CounterStates_Empty() {
            this._counterStates.StateMachine.SendEvent("empty");
        }
        
        public void CounterStates_Show() {
            this._counterStates.StateMachine.SendEvent("show");
        }
        
        public void CounterStates_ShowStaticCounter() {
            this._counterStates.StateMachine.SendEvent("showStaticCounter");
        }
        
        /// <summary>
        /// UpdateItemsCounter uses this only when the counter is in show or showStaticCounter.
        /// </summary>
        public void CounterStates_Hide() {
            this._counterStates.StateMachine.SendEvent("hide");
        }
        
        public void PanelBgStates_Init() {
            this._panelBgStates.StateMachine.SendEvent("init");
        }
        
        /// <summary>
        /// Background state sent by ShowBackgroundWithoutAnimation.
        /// </summary>
        public void PanelBgStates_StaticShow() {
            this._panelBgStates.StateMachine.SendEvent("staticShow");
        }
        
        /// <summary>
        /// CapsulColor, GlowCapsulStates, BorderCapsulStatesR and BorderCapsulStatesL each have
        /// their own default/blue machine, so recoloring the whole capsule takes all four calls.
        /// </summary>
        public void CapsulColor_Default() {
            this._capsulColor.StateMachine.SendEvent("default");
        }
        
        public void CapsulColor_Blue() {
            this._capsulColor.StateMachine.SendEvent("blue");
        }
        
        /// <summary>
        /// statesCapsule is shared by the album, group, bingo, star converter, formula and promo
        /// layouts, so each event sent here replaces the capsule's previous layout.
        /// </summary>
        public void StatesCapsule_AlbumCapsuleTxt() {
            this._statesCapsule.StateMachine.SendEvent("album_capsule_txt");
        }
        
        public void StatesCapsule_AlbumAminTxt() {
            this._statesCapsule.StateMachine.SendEvent("album_amin_txt");
        }
        
        public void StatesCapsule_CapsuleCompleteAllGroup() {
            this._statesCapsule.StateMachine.SendEvent("capsule_complete_all_group");
        }
        
        public void StatesCapsule_LineRewardShow() {
            this._statesCapsule.StateMachine.SendEvent("lineRewardShow");
        }
        
        /// <summary>
        /// The state SetBingoBoardState uses for Common mode, and the one
        /// UpgradeTopPanelRewardAsync returns to after its count-up.
        /// </summary>
        public void StatesCapsule_LineRewardTransitionStatic() {
            this._statesCapsule.StateMachine.SendEvent("lineRewardTransitionStatic");
        }
        
        public void StatesCapsule_LineToBingo() {
            this._statesCapsule.StateMachine.SendEvent("lineToBingo");
        }
        
        public void StatesCapsule_BingoToLine() {
            this._statesCapsule.StateMachine.SendEvent("bingoToLine");
        }
        
        public void StatesCapsule_BingoRewardShow() {
            this._statesCapsule.StateMachine.SendEvent("bingoRewardShow");
        }
        
        public void StatesCapsule_BingoRewardStatic() {
            this._statesCapsule.StateMachine.SendEvent("bingoRewardStatic");
        }
        
        /// <summary>
        /// The state the capsule is in while UpgradeTopPanelRewardAsync counts up the line reward.
        /// </summary>
        public void StatesCapsule_LineRewardStatic() {
            this._statesCapsule.StateMachine.SendEvent("lineRewardStatic");
        }
        
        public void StatesCapsule_CompletedBingo() {
            this._statesCapsule.StateMachine.SendEvent("completedBingo");
        }
        
        public void StatesCapsule_StarsConverterCapsule() {
            this._statesCapsule.StateMachine.SendEvent("stars_converter_capsule");
        }
        
        /// <summary>
        /// Sends without awaiting; StarConverterCapsuleAnimAsync posts the same event and returns
        /// an awaitable task.
        /// </summary>
        public void StatesCapsule_StarsConverterCapsuleAnim() {
            this._statesCapsule.StateMachine.SendEvent("stars_converter_capsule_anim");
        }
        
        /// <summary>
        /// Same event as RunSparesJumpAnimAsync, but sent without a task to await.
        /// </summary>
        public void StatesCapsule_StarsConverterCapsuleJump() {
            this._statesCapsule.StateMachine.SendEvent("stars_converter_capsule_jump");
        }
        
        public void StatesCapsule_StarsConverterCapsuleTimer() {
            this._statesCapsule.StateMachine.SendEvent("stars_converter_capsule_timer");
        }
        
        public void StatesCapsule_GroupCapsuleTxt() {
            this._statesCapsule.StateMachine.SendEvent("group_capsule_txt");
        }
        
        public void StatesCapsule_GroupCapsuleComplete() {
            this._statesCapsule.StateMachine.SendEvent("group_capsule_complete");
        }
        
        /// <summary>
        /// Sending only this switches the capsule without setting the formula holder's own state;
        /// ShowExtraSetRewardsFormula does both.
        /// </summary>
        public void StatesCapsule_FormulaHolder() {
            this._statesCapsule.StateMachine.SendEvent("formulaHolder");
        }
        
        public void StatesCapsule_PromoTxtHolder() {
            this._statesCapsule.StateMachine.SendEvent("promoTxtHolder");
        }
        
        public void FormulaHolderStates_Formula() {
            this._formulaHolderStates.StateMachine.SendEvent("formula");
        }
        
        /// <summary>
        /// The state ShowExtraSetRewardsFormula picks when withIdleAnim is false.
        /// </summary>
        public void FormulaHolderStates_FormulaStatic() {
            this._formulaHolderStates.StateMachine.SendEvent("formulaStatic");
        }
        
        public void BadgeRewardStates_HideBadge() {
            this._badgeRewardStates.StateMachine.SendEvent("hideBadge");
        }
        
        public void BadgeRewardStates_ShowBadge() {
            this._badgeRewardStates.StateMachine.SendEvent("showBadge");
        }
        
        public void MultiplierBadge_Off() {
            this._multiplierBadge.StateMachine.SendEvent("off");
        }
        
        /// <summary>
        /// The state ShowMultiplierBadgeValue and SetMultiplierBadgeState(true) both end in.
        /// </summary>
        public void MultiplierBadge_On() {
            this._multiplierBadge.StateMachine.SendEvent("on");
        }
        
        public void PbStates_PbOff() {
            this._pbStates.StateMachine.SendEvent("pbOff");
        }
        
        /// <summary>
        /// The state SetProgressWithoutAnimation sets before writing the value.
        /// </summary>
        public void PbStates_PbStatic() {
            this._pbStates.StateMachine.SendEvent("pbStatic");
        }
        
        /// <summary>
        /// Entered before the animated progress run; PbStates_PbBack is sent after it completes.
        /// </summary>
        public void PbStates_PbAction() {
            this._pbStates.StateMachine.SendEvent("pbAction");
        }
        
        public void PbStates_PbBack() {
            this._pbStates.StateMachine.SendEvent("pbBack");
        }
        
        public void TipStates_TipOff() {
            this._tipStates.StateMachine.SendEvent("tipOff");
        }
        
        public void TipStates_TipOn() {
            this._tipStates.StateMachine.SendEvent("tipOn");
        }
        
        public void GlowStates_GlowOff() {
            this._glowStates.StateMachine.SendEvent("glowOff");
        }
        
        public void GlowStates_GlowOn() {
            this._glowStates.StateMachine.SendEvent("glowOn");
        }
        
        /// <summary>
        /// The logo machine holds one of six states (album, group, star shop, bingo, back button,
        /// extra set); the panel's mode methods each pick one.
        /// </summary>
        public void LogoStates_AlbumLogo() {
            this._logoStates.StateMachine.SendEvent("albumLogo");
        }
        
        public void LogoStates_GroupLogo() {
            this._logoStates.StateMachine.SendEvent("groupLogo");
        }
        
        public void LogoStates_StarShopLogo() {
            this._logoStates.StateMachine.SendEvent("starShopLogo");
        }
        
        public void LogoStates_BingoLogo() {
            this._logoStates.StateMachine.SendEvent("bingoLogo");
        }
        
        /// <summary>
        /// The state PrepareGroupStateControls picks when no group logo is shown.
        /// </summary>
        public void LogoStates_BackBtn() {
            this._logoStates.StateMachine.SendEvent("backBtn");
        }
        
        public void LogoStates_ExtraSetLogo() {
            this._logoStates.StateMachine.SendEvent("extraSetLogo");
        }
        
        /// <summary>
        /// "up" goes to the button node's own state machine, separate from the container machines
        /// that show or hide the button.
        /// </summary>
        public void BackBtn_Up() {
            this._backBtn.StateMachine.SendEvent("up");
        }
        
        public void MenuButton_Up() {
            this._menuButton.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// SetAlbumState, PrepareGroupStateControls and SetExtraSetState use spares; the star
        /// converter and bingo methods use info.
        /// </summary>
        public void ButtonStatesContainer_Spares() {
            this._buttonStatesContainer.StateMachine.SendEvent("spares");
        }
        
        public void ButtonStatesContainer_Info() {
            this._buttonStatesContainer.StateMachine.SendEvent("info");
        }
        
        public void InfoButton_Up() {
            this._infoButton.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// Only on_album is sent by the panel's mode methods, including the group method; on_group
        /// is available through CloseButtonStates_OnGroup.
        /// </summary>
        public void CloseButtonStates_OnAlbum() {
            this._closeButtonStates.StateMachine.SendEvent("on_album");
        }
        
        public void CloseButtonStates_OnGroup() {
            this._closeButtonStates.StateMachine.SendEvent("on_group");
        }
        
        public void CloseBtn_Up() {
            this._closeBtn.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// fakeBtn is a ControlNode under side_R with its own on/off machine.
        /// </summary>
        public void FakeBtn_On() {
            this._fakeBtn.StateMachine.SendEvent("on");
        }
        
        public void FakeBtn_Off() {
            this._fakeBtn.StateMachine.SendEvent("off");
        }
        
        public void DustStates_DustOff() {
            this._dustStates.StateMachine.SendEvent("dustOff");
        }
        
        /// <summary>
        /// The dust animation that ShowLootLiftDustAnimation starts.
        /// </summary>
        public void DustStates_DustIn() {
            this._dustStates.StateMachine.SendEvent("dustIn");
        }
        
        public void DustStates_DustOut() {
            this._dustStates.StateMachine.SendEvent("dustOut");
        }
        
        public void GlowCapsulStates_Default() {
            this._glowCapsulStates.StateMachine.SendEvent("default");
        }
        
        public void GlowCapsulStates_Blue() {
            this._glowCapsulStates.StateMachine.SendEvent("blue");
        }
        
        public void BorderCapsulStatesR_Default() {
            this._borderCapsulStatesR.StateMachine.SendEvent("default");
        }
        
        public void BorderCapsulStatesR_Blue() {
            this._borderCapsulStatesR.StateMachine.SendEvent("blue");
        }
        
        public void BorderCapsulStatesL_Default() {
            this._borderCapsulStatesL.StateMachine.SendEvent("default");
        }
        
        public void BorderCapsulStatesL_Blue() {
            this._borderCapsulStatesL.StateMachine.SendEvent("blue");
        }
        
        /// <summary>
        /// The arrow machine has separate init, show and hide events.
        /// </summary>
        public void ArrowAnim_InitArrow() {
            this._arrowAnim.StateMachine.SendEvent("initArrow");
        }
        
        public void ArrowAnim_ShowArrow() {
            this._arrowAnim.StateMachine.SendEvent("showArrow");
        }
        
        public void ArrowAnim_HideArrow() {
            this._arrowAnim.StateMachine.SendEvent("hideArrow");
        }
        
        public void ProgressBarSound_Off() {
            this._progressBarSound.StateMachine.SendEvent("off");
        }
        
        /// <summary>
        /// progressBarSound is looked up directly under the scene object, not under bg like most
        /// nodes.
        /// </summary>
        public void ProgressBarSound_On() {
            this._progressBarSound.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// Each lookup runs on a node assigned by an earlier line, so the order matters: a child
        /// lookup moved above its parent's assignment would run on a null field. For example,
        /// _itemsCounterMain needs _counterStates, which needs _bg.
        /// </summary>
        protected override void InitializeComponents() {
            this._bg = this._sceneObject.FindById<ControlNode>("bg");
            this._progressBarSound = this._sceneObject.FindById<ControlNode>("progressBarSound");
            // These ids are searched under bg rather than the whole scene, so the resource must
            // nest them there.
            this._topInfoTooltipHolder = this._bg.FindById<ControlNode>("topInfoTooltipHolder");
            this._counterStates = this._bg.FindById<ControlNode>("counterStates");
            this._panelBgStates = this._bg.FindById<ControlNode>("panelBgStates");
            this._itemsCounterMain = this._counterStates.FindById<BitmapTextNode>("itemsCounterMain");
            this._center = this._panelBgStates.FindById<ContainerNode>("center");
            this._pbStates = this._panelBgStates.FindById<ControlNode>("pbStates");
            this._side_L = this._panelBgStates.FindById<RenderStatesNode>("side_L");
            this._side_R = this._panelBgStates.FindById<RenderStatesNode>("side_R");
            this._dustStates = this._panelBgStates.FindById<ControlNode>("dustStates");
            this._glowCapsulStates = this._panelBgStates.FindById<ControlNode>("glowCapsulStates");
            this._borderCapsulStatesR = this._panelBgStates.FindById<ControlNode>("borderCapsulStatesR");
            this._borderCapsulStatesL = this._panelBgStates.FindById<ControlNode>("borderCapsulStatesL");
            this._arrowAnim = this._panelBgStates.FindById<ControlNode>("arrowAnim");
            // capsulColor and statesCapsule are searched under center, which is itself found under
            // panelBgStates.
            this._capsulColor = this._center.FindById<ControlNode>("capsulColor");
            this._statesCapsule = this._center.FindById<ControlNode>("statesCapsule");
            this._progressbar = this._pbStates.FindById<ProgressBarNode>("progressbar");
            this._pbTxt = this._pbStates.FindById<BitmapTextNode>("pbTxt");
            this._logoStates = this._side_L.FindById<ControlNode>("logoStates");
            this._menuButton = this._side_R.FindById<ButtonNode>("menuButton");
            this._buttonStatesContainer = this._side_R.FindById<ControlNode>("buttonStatesContainer");
            this._closeButtonStates = this._side_R.FindById<ControlNode>("closeButtonStates");
            this._dropDownHolder = this._side_R.FindById<ContainerNode>("dropDownHolder");
            this._fakeBtn = this._side_R.FindById<ControlNode>("fakeBtn");
            // The capsule's text groups and badges are all children of statesCapsule; each capsule
            // layout shows a subset of them.
            this._capsuleTxt = this._statesCapsule.FindById<RenderStatesNode>("capsuleTxt");
            this._completeAllGroupsTxt = this._statesCapsule.FindById<RenderStatesNode>("completeAllGroupsTxt");
            this._starConverterTxt = this._statesCapsule.FindById<BitmapTextNode>("starConverterTxt");
            this._groupTxtCapsule = this._statesCapsule.FindById<MultilineBitmapTextNode>("groupTxtCapsule");
            this._groupRewardTxt = this._statesCapsule.FindById<BitmapTextNode>("groupRewardTxt");
            this._groupNameTxtCompleted = this._statesCapsule.FindById<BitmapTextNode>("groupNameTxtCompleted");
            this._formulaHolderStates = this._statesCapsule.FindById<ControlNode>("formulaHolderStates");
            this._badgeRewardStates = this._statesCapsule.FindById<ControlNode>("badgeRewardStates");
            this._multiplierBadge = this._statesCapsule.FindById<ControlNode>("multiplierBadge");
            // The tip and glow machines sit under the progress bar node, not under pbStates.
            this._tipStates = this._progressbar.FindById<ControlNode>("tipStates");
            this._glowStates = this._progressbar.FindById<ControlNode>("glowStates");
            this._eliteLogo = this._logoStates.FindById<ContainerNode>("eliteLogo");
            // This id is capitalized, unlike the others, and is looked up as written.
            this._groupName = this._logoStates.FindById<MultilineBitmapTextNode>("GroupName");
            this._backBtn = this._logoStates.FindById<ButtonNode>("backBtn");
            this._timerPlaceholder = this._logoStates.FindById<ContainerNode>("timerPlaceholder");
            this._starShopHolder = this._buttonStatesContainer.FindById<ContainerNode>("starShopHolder");
            this._infoButton = this._buttonStatesContainer.FindById<ButtonNode>("infoButton");
            this._closeBtn = this._closeButtonStates.FindById<ButtonNode>("closeBtn");
            // Finds a container whose id is also "capsuleTxt" inside the RenderStatesNode of the
            // same id; the text and rewardBingoText fields below are searched under this inner
            // container.
            this._capsuleTxtcapsuleTxt = this._capsuleTxt.FindById<ContainerNode>("capsuleTxt");
            this._hoursTxt = this._capsuleTxt.FindById<BitmapTextNode>("hoursTxt");
            this._minutesTxt = this._capsuleTxt.FindById<BitmapTextNode>("minutesTxt");
            this._secondsTxt = this._capsuleTxt.FindById<BitmapTextNode>("secondsTxt");
            // These four fields live under completeAllGroupsTxt, so Reward and the bingo line
            // reward both write into this subtree.
            this._topPanelCapsulePrizeText = this._completeAllGroupsTxt.FindById<MultilineBitmapTextNode>("topPanelCapsulePrizeText");
            this._rewardTxt = this._completeAllGroupsTxt.FindById<BitmapTextNode>("rewardTxt");
            this._rewardLineText = this._completeAllGroupsTxt.FindById<BitmapTextNode>("rewardLineText");
            this._txtComplete = this._completeAllGroupsTxt.FindById<MultilineBitmapTextNode>("txtComplete");
            this._itemsHolder = this._formulaHolderStates.FindById<LinearLayoutGroupNode>("itemsHolder");
            this._biggerRewardTxt = this._badgeRewardStates.FindById<BitmapTextNode>("biggerRewardTxt");
            this._multiplier = this._multiplierBadge.FindById<BitmapTextNode>("multiplier");
            this._text = this._capsuleTxtcapsuleTxt.FindById<MultilineBitmapTextNode>("text");
            this._rewardBingoText = this._capsuleTxtcapsuleTxt.FindById<BitmapTextNode>("rewardBingoText");
            // Called after every field is assigned.
            base.InitializeComponents();
        }
        
        /// <summary>
        /// Event names for the panel's state machines, matching the literals used by the wrappers
        /// above. Within this class only Formula and FormulaStatic are referenced by name. Several
        /// names (Default, Blue, On, Off, Up, Show) are shared by more than one machine.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string ShowStaticCounter = "showStaticCounter";
            public const string Hide = "hide";
            public const string Init = "init";
            public const string StaticShow = "staticShow";
            public const string Default = "default";
            public const string Blue = "blue";
            public const string AlbumCapsuleTxt = "album_capsule_txt";
            public const string AlbumAminTxt = "album_amin_txt";
            public const string CapsuleCompleteAllGroup = "capsule_complete_all_group";
            public const string LineRewardShow = "lineRewardShow";
            public const string LineRewardTransitionStatic = "lineRewardTransitionStatic";
            public const string LineToBingo = "lineToBingo";
            public const string BingoToLine = "bingoToLine";
            public const string BingoRewardShow = "bingoRewardShow";
            public const string BingoRewardStatic = "bingoRewardStatic";
            public const string LineRewardStatic = "lineRewardStatic";
            public const string CompletedBingo = "completedBingo";
            public const string StarsConverterCapsule = "stars_converter_capsule";
            public const string StarsConverterCapsuleAnim = "stars_converter_capsule_anim";
            public const string StarsConverterCapsuleJump = "stars_converter_capsule_jump";
            public const string StarsConverterCapsuleTimer = "stars_converter_capsule_timer";
            public const string GroupCapsuleTxt = "group_capsule_txt";
            public const string GroupCapsuleComplete = "group_capsule_complete";
            public const string FormulaHolder = "formulaHolder";
            public const string PromoTxtHolder = "promoTxtHolder";
            /// <summary>
            /// Chosen by ShowExtraSetRewardsFormula when withIdleAnim is true; FormulaStatic
            /// otherwise.
            /// </summary>
            public const string Formula = "formula";
            public const string FormulaStatic = "formulaStatic";
            public const string HideBadge = "hideBadge";
            public const string ShowBadge = "showBadge";
            public const string Off = "off";
            public const string On = "on";
            public const string PbOff = "pbOff";
            public const string PbStatic = "pbStatic";
            public const string PbAction = "pbAction";
            public const string PbBack = "pbBack";
            public const string TipOff = "tipOff";
            public const string TipOn = "tipOn";
            public const string GlowOff = "glowOff";
            public const string GlowOn = "glowOn";
            public const string AlbumLogo = "albumLogo";
            public const string GroupLogo = "groupLogo";
            public const string StarShopLogo = "starShopLogo";
            public const string BingoLogo = "bingoLogo";
            /// <summary>
            /// The same string is also the id of the back button node in InitializeComponents; here
            /// it is used as an event name for logoStates.
            /// </summary>
            public const string BackBtn = "backBtn";
            public const string ExtraSetLogo = "extraSetLogo";
            public const string Up = "up";
            public const string Spares = "spares";
            public const string Info = "info";
            /// <summary>
            /// Uses snake case like the capsule names, unlike most other events.
            /// </summary>
            public const string OnAlbum = "on_album";
            public const string OnGroup = "on_group";
            public const string DustOff = "dustOff";
            public const string DustIn = "dustIn";
            public const string DustOut = "dustOut";
            public const string InitArrow = "initArrow";
            public const string ShowArrow = "showArrow";
            public const string HideArrow = "hideArrow";
        }

    }    
}
