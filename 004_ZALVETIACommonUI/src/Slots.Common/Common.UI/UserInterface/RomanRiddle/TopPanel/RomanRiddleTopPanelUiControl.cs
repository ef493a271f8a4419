/*
 * Drives the Roman Riddle top panel from a scene object. It looks up its child nodes by id once,
 * then changes what is shown by sending named state-machine events and writing text.
 * InitializeComponents walks the loaded tree from the top down, scoping each lookup to a parent
 * found a step earlier, and fills the protected node fields that every other member reads.
 * OnInitialize forwards the close, menu and info button clicks to public events. Higher-level
 * methods such as SetAlbumState, PrepareGroupStateControls and SetBingoBoardState combine one-line
 * wrappers, each sending a single literal event string to one node's state machine. The nested
 * States class repeats those strings for state checks and awaited posts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.TopPanel;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.TopPanel
{
    /// <summary>
    /// The attribute ties the control to its scene object resource, so every id that
    /// InitializeComponents looks up has to exist in that object with the node type requested.
    /// </summary>
    [DynamicSceneResource("{RomanRiddle}/TopPanel/topPanel.object")]
    public class RomanRiddleTopPanelUiControl :
        UiControl,
        IAlbumTopPanelUiControl
    {
        /// <summary>
        /// Raised by the lambda that OnInitialize attaches to _closeBtn. The null-conditional
        /// invoke means a click with no subscriber does nothing.
        /// </summary>
        public event Action CloseButtonClicked;
        public event Action InfoButtonClicked;
        public event Action MenuButtonClicked;
        public event Action BackButtonClicked;

        /// <summary>
        /// Exposes the inherited Game so interface callers can reach it through
        /// IAlbumTopPanelUiControl.
        /// </summary>
        public Game ControlGame => Game;

        /// <summary>
        /// The properties from here to CompletedCapsuleTextField cast stored nodes to the types the
        /// interface expects. They are only usable after InitializeComponents has filled the
        /// fields; before that they return null.
        /// </summary>
        public ContainerNode BackgroundNode => (ContainerNode) _panelBgStates;

        public ContainerNode CoverNode => (ContainerNode) _coverStates;

        public ContainerNode MenuPlaceholder => (ContainerNode) _dropDownHolder;

        public ContainerNode StarShopButtonHolder => (ContainerNode) _starShopHolder;

        public ContainerNode BackgroundPlaceHolder => (ContainerNode) _logoPlaceholder;

        /// <summary>
        /// Text node with id "text" inside the nested capsuleTxt container, as opposed to the "txt"
        /// node under completeAllGroupsTxt that the next property returns.
        /// </summary>
        public MultilineBitmapTextNode DefaultCapsuleTextField => (MultilineBitmapTextNode) _text;

        public MultilineBitmapTextNode CompletedCapsuleTextField => (MultilineBitmapTextNode) _txt;

        /// <summary>
        /// Write-only. It formats the value with ToCommaSeparatedString and writes it into
        /// _rewardTxt, which sits under completeAllGroupsTxt. SetGroupInfo sets the reward through
        /// this setter.
        /// </summary>
        public long Reward
        {
            set => _rewardTxt.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        /// <summary>
        /// Writes into the GroupName node in the logo area. This differs from _groupNameTxt in the
        /// capsule, which SetGroupInfo fills.
        /// </summary>
        public string GroupName
        {
            set => _groupName.TextRenderer.Text = value;
        }

        public RomanRiddleTopPanelUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Calls base first, then hooks each button to its event. The lambdas read the event field
        /// when the click happens, so handlers added after initialization still fire. Each call
        /// attaches another lambda, so running this twice would raise every event twice per click.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _closeBtn.Clicked += () => CloseButtonClicked?.Invoke();
            _menuButton.Clicked += () => MenuButtonClicked?.Invoke();
            _infoButton.Clicked += () => InfoButtonClicked?.Invoke();
        }

        public void HideCoverState()
        {
            CoverStates_Hide();
        }

        public void SetAlbumState()
        {
            LogoStatesContainer_AlbumLogo();
            CloseButtonStates_OnAlbum();
            ButtonStatesContainer_Spares();
        }

        /// <summary>
        /// Chooses between two capsule states: the all-groups-complete layout when true, the album
        /// text layout when false.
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
        /// Handles four cases. Hidden while the counter shows (show or showStaticCounter) plays
        /// "hide". Hidden from any other state sends "empty". Visible while already shown sends
        /// nothing. Visible from any other state sends "show". For example, calling this with true
        /// twice in a row sends "show" only once.
        /// </summary>
        public void UpdateItemsCounter(bool visible)
        {
            // IsInState compares against the same strings used as event names, so States.Show
            // matches the state that the "show" event leads to.
            if (!visible && (_counterStates.IsInState(States.Show) || _counterStates.IsInState(States.ShowStaticCounter)))
            {
                CounterStates_Hide();
                return;
            }

            if (!visible)
            {
                CounterStates_Empty();
                return;
            }
            
            // This guard keeps a counter that is already in either shown state from being sent
            // "show" again, so a static counter stays static.
            if (!_counterStates.IsInState(States.Show) && !_counterStates.IsInState(States.ShowStaticCounter))
            {
                CounterStates_Show();
            }
        }

        public Task ShowBgStateAndCounterAsync(bool withInitAnimation, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Replaces the star converter text with the formatted balance.
        /// PrepareIconsForStarConverter uses this to reset the text to 0.
        /// </summary>
        public void SetStarBalanceInCapsule(int starBalance)
        {
            _starConverterTxt.TextRenderer.Text = starBalance.ToCommaSeparatedString();
        }

        /// <summary>
        /// Posts "show" and then "shown" to the cover, awaiting each in turn, so "shown" is posted
        /// only after the first post has completed. HideCoverState later sends "hide"
        /// synchronously.
        /// </summary>
        public async Task ShowCoverAsync(CancellationToken cancellationToken)
        {
            await _coverStates.PostStateMachineEventAsync(States.Show, cancellationToken);
            await _coverStates.PostStateMachineEventAsync(States.Shown, cancellationToken);
        }

        /// <summary>
        /// The awaited counterpart of StatesCapsule_StarsConverterCapsuleAnim. That wrapper only
        /// sends the event, while this returns the task from PostStateMachineEventAsync with the
        /// caller's token.
        /// </summary>
        public Task StarConverterCapsuleAnim(CancellationToken token)
        {
            return _statesCapsule.PostStateMachineEventAsync(States.StarsConverterCapsuleAnim, token);
        }

        /// <summary>
        /// Switches the capsule to the group text layout and then fills both the group name and the
        /// reward field.
        /// </summary>
        public void SetGroupInfo(string groupName, long groupReward)
        {
            StatesCapsule_GroupCapsuleTxt();
            _groupNameTxt.TextRenderer.Text = groupName;
            Reward = groupReward;
        }

        /// <summary>
        /// Switches to the completed group layout and writes only the name. The reward text is left
        /// as it was.
        /// </summary>
        public void SetCompletedGroupInfo(string groupName)
        {
            StatesCapsule_GroupCapsuleComplete();
            _groupNameTxtCompleted.TextRenderer.Text = groupName;
        }

        public void SetGroupLogoInfo(string groupName)
        {
            GroupName = groupName;
        }

        /// <summary>
        /// Collected count comes first. For example, (12, 5) produces "5/12". Neither value is
        /// clamped, so a collected count above the total appears as written.
        /// </summary>
        public void SetTotalItemsCount(int cardCount, int collectedCardCount)
        {
            _itemsCounterMain.TextRenderer.Text = $"{collectedCardCount}/{cardCount}";
        }

        public void ResetMenuButtonVisibility()
        {
        }

        /// <summary>
        /// Writes the value before turning the badge on, so the badge appears with the new number;
        /// 3 shows as "3".
        /// </summary>
        public void ShowMultiplierBadgeValue(int rewardMultiplier)
        {
            _multiplier.TextRenderer.Text = rewardMultiplier.ToString();
            MultiplierBadge_On();
        }

        /// <summary>
        /// Toggles only the badge state and leaves the multiplier text as it is.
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
        /// Sends the jump event synchronously and returns an already completed task, so awaiting it
        /// does not wait for the animation.
        /// </summary>
        public Task RunSparesJumpAnim(CancellationToken cancellationToken)
        {
            StatesCapsule_StarsConverterCapsuleJump();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends "staticShow" to the panel background, as opposed to the "init" event that
        /// PanelBgStates_Init sends.
        /// </summary>
        public void ShowBackgroundWithoutAnimation()
        {
            PanelBgStates_StaticShow();
        }

        /// <summary>
        /// Differs from SetAlbumState in the logo (group) and the right-side buttons (info rather
        /// than spares).
        /// </summary>
        public void PrepareGroupStateControls()
        {
            LogoStatesContainer_GroupLogo();
            CloseButtonStates_OnAlbum();
            ButtonStatesContainer_Info();
        }

        /// <summary>
        /// Only hides the multiplier badge. The icons are set separately by
        /// PrepareIconsForStarConverter.
        /// </summary>
        public void PrepareStarConverterStateControls()
        {
            MultiplierBadge_Off();
        }

        /// <summary>
        /// Shows the star shop logo, resets the balance text to "0" and switches the right-side
        /// buttons to info.
        /// </summary>
        public void PrepareIconsForStarConverter()
        {
            LogoStatesContainer_StarShopLogo();
            SetStarBalanceInCapsule(0);
            ButtonStatesContainer_Info();
        }

        /// <summary>
        /// Both reward texts are written before the capsule state changes, so any state the switch
        /// picks already has its numbers in place.
        /// </summary>
        public void SetBingoBoardState(long nextRewardAmount, long bingoReward, BingoTopPanelMode mode)
        {
            LogoStatesContainer_BingoLogo();
            ButtonStatesContainer_Info();
            _rewardBingoText.TextRenderer.Text = bingoReward.ToCommaSeparatedString();
            _rewardLineText.TextRenderer.Text = nextRewardAmount.ToCommaSeparatedString();
            // Common shows the line reward, LastTileLeft shows the bingo reward, and BoardFinished
            // shows the completed layout. Any other value has no case, so the capsule keeps its
            // current state.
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
        /// Switches to the static line reward view, animates the line reward digits to the new
        /// amount, and then settles back on the transition static state.
        /// </summary>
        public async Task UpgradeTopPanelRewardAsync(long configNextBingoReward, CancellationToken cancellationToken)
        {
            StatesCapsule_LineRewardStatic();

            // Passed to the digit animation as its length argument, with no completion callback
            // (null).
            const int floatingLength = 3000;
            var animateAction =
                _rewardLineText.GetAnimateTextLabelDigitActionV3(configNextBingoReward,
                    floatingLength,
                    null);

            // The final state switch runs only after this await completes normally. If the action
            // ends with an exception, the capsule stays in lineRewardStatic.
            await this.StartActionAsync(animateAction, cancellationToken: cancellationToken);
            StatesCapsule_LineRewardTransitionStatic();
        }
        
        /// <summary>
        /// Each wrapper from here down sends one literal event with StateMachine.SendEvent and
        /// returns without waiting. The strings must match the event names in the scene's state
        /// machines and mirror the constants in States.
        /// </summary>
        public void CounterStates_Empty()
        {
            _counterStates.StateMachine.SendEvent("empty");
        }

        public void CounterStates_Show()
        {
            _counterStates.StateMachine.SendEvent("show");
        }

        public void CounterStates_ShowStaticCounter()
        {
            _counterStates.StateMachine.SendEvent("showStaticCounter");
        }

        public void CounterStates_Hide()
        {
            _counterStates.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// _panelBgStates also backs BackgroundNode, so this changes the node that interface
        /// callers receive as the background.
        /// </summary>
        public void PanelBgStates_Init()
        {
            _panelBgStates.StateMachine.SendEvent("init");
        }

        public void PanelBgStates_StaticShow()
        {
            _panelBgStates.StateMachine.SendEvent("staticShow");
        }

        /// <summary>
        /// UpdateItemsCounter never calls these close-button wrappers. SetAlbumState and
        /// PrepareGroupStateControls both send on_album.
        /// </summary>
        public void CloseButtonStates_OnAlbum()
        {
            _closeButtonStates.StateMachine.SendEvent("on_album");
        }

        public void CloseButtonStates_OnGroup()
        {
            _closeButtonStates.StateMachine.SendEvent("on_group");
        }

        /// <summary>
        /// The button-node "up" events go to the button's own state machine, not to the container
        /// that holds it.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void MenuButton_Up()
        {
            _menuButton.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// _buttonStatesContainer also holds starShopHolder and infoButton, so these events choose
        /// which of its children the state machine presents.
        /// </summary>
        public void ButtonStatesContainer_Spares()
        {
            _buttonStatesContainer.StateMachine.SendEvent("spares");
        }

        public void ButtonStatesContainer_Info()
        {
            _buttonStatesContainer.StateMachine.SendEvent("info");
        }

        public void InfoButton_Up()
        {
            _infoButton.StateMachine.SendEvent("up");
        }

        public void FakeBtn_On()
        {
            _fakeBtn.StateMachine.SendEvent("on");
        }

        public void FakeBtn_Off()
        {
            _fakeBtn.StateMachine.SendEvent("off");
        }

        /// <summary>
        /// The four logo events are sent by SetAlbumState, PrepareGroupStateControls,
        /// PrepareIconsForStarConverter and SetBingoBoardState respectively.
        /// </summary>
        public void LogoStatesContainer_AlbumLogo()
        {
            _logoStatesContainer.StateMachine.SendEvent("albumLogo");
        }

        public void LogoStatesContainer_GroupLogo()
        {
            _logoStatesContainer.StateMachine.SendEvent("groupLogo");
        }

        public void LogoStatesContainer_StarShopLogo()
        {
            _logoStatesContainer.StateMachine.SendEvent("starShopLogo");
        }

        public void LogoStatesContainer_BingoLogo()
        {
            _logoStatesContainer.StateMachine.SendEvent("bingoLogo");
        }

        /// <summary>
        /// The glow, capsule colour and border wrappers all share the event pair "default" and
        /// "blue", but each targets its own node.
        /// </summary>
        public void GlowCapsulStates_Default()
        {
            _glowCapsulStates.StateMachine.SendEvent("default");
        }

        public void GlowCapsulStates_Blue()
        {
            _glowCapsulStates.StateMachine.SendEvent("blue");
        }

        public void CapsulColor_Default()
        {
            _capsulColor.StateMachine.SendEvent("default");
        }

        public void CapsulColor_Blue()
        {
            _capsulColor.StateMachine.SendEvent("blue");
        }

        /// <summary>
        /// Every capsule wrapper from here to StarsConverterCapsuleTimer targets the same
        /// _statesCapsule machine, so each call replaces the previous capsule layout rather than
        /// adding to it.
        /// </summary>
        public void StatesCapsule_AlbumCapsuleTxt()
        {
            _statesCapsule.StateMachine.SendEvent("album_capsule_txt");
        }

        public void StatesCapsule_AlbumAminTxt()
        {
            _statesCapsule.StateMachine.SendEvent("album_amin_txt");
        }

        public void StatesCapsule_GroupCapsuleTxt()
        {
            _statesCapsule.StateMachine.SendEvent("group_capsule_txt");
        }

        public void StatesCapsule_GroupCapsuleTxtAnim()
        {
            _statesCapsule.StateMachine.SendEvent("group_capsule_txt_anim");
        }

        public void StatesCapsule_GroupCapsuleComplete()
        {
            _statesCapsule.StateMachine.SendEvent("group_capsule_complete");
        }

        public void StatesCapsule_CapsuleCompleteAllGroup()
        {
            _statesCapsule.StateMachine.SendEvent("capsule_complete_all_group");
        }

        /// <summary>
        /// The bingo-related capsule events. SetBingoBoardState sends three of them, and
        /// UpgradeTopPanelRewardAsync sends lineRewardStatic and then lineRewardTransitionStatic.
        /// </summary>
        public void StatesCapsule_LineRewardShow()
        {
            _statesCapsule.StateMachine.SendEvent("lineRewardShow");
        }

        public void StatesCapsule_LineRewardTransitionStatic()
        {
            _statesCapsule.StateMachine.SendEvent("lineRewardTransitionStatic");
        }

        public void StatesCapsule_LineToBingo()
        {
            _statesCapsule.StateMachine.SendEvent("lineToBingo");
        }

        public void StatesCapsule_BingoToLine()
        {
            _statesCapsule.StateMachine.SendEvent("bingoToLine");
        }

        public void StatesCapsule_BingoRewardShow()
        {
            _statesCapsule.StateMachine.SendEvent("bingoRewardShow");
        }

        public void StatesCapsule_BingoRewardStatic()
        {
            _statesCapsule.StateMachine.SendEvent("bingoRewardStatic");
        }

        public void StatesCapsule_LineRewardStatic()
        {
            _statesCapsule.StateMachine.SendEvent("lineRewardStatic");
        }

        public void StatesCapsule_CompletedBingo()
        {
            _statesCapsule.StateMachine.SendEvent("completedBingo");
        }

        public void StatesCapsule_StarsConverterCapsule()
        {
            _statesCapsule.StateMachine.SendEvent("stars_converter_capsule");
        }

        public void StatesCapsule_StarsConverterCapsuleAnim()
        {
            _statesCapsule.StateMachine.SendEvent("stars_converter_capsule_anim");
        }

        public void StatesCapsule_StarsConverterCapsuleJump()
        {
            _statesCapsule.StateMachine.SendEvent("stars_converter_capsule_jump");
        }

        public void StatesCapsule_StarsConverterCapsuleTimer()
        {
            _statesCapsule.StateMachine.SendEvent("stars_converter_capsule_timer");
        }

        /// <summary>
        /// _multiplierBadge is looked up under _statesCapsule, so what it shows can also depend on
        /// the capsule state that is current.
        /// </summary>
        public void MultiplierBadge_Off()
        {
            _multiplierBadge.StateMachine.SendEvent("off");
        }

        public void MultiplierBadge_On()
        {
            _multiplierBadge.StateMachine.SendEvent("on");
        }

        public void BorderCapsulStatesL_Default()
        {
            _borderCapsulStatesL.StateMachine.SendEvent("default");
        }

        public void BorderCapsulStatesL_Blue()
        {
            _borderCapsulStatesL.StateMachine.SendEvent("blue");
        }

        public void BorderCapsulStatesR_Default()
        {
            _borderCapsulStatesR.StateMachine.SendEvent("default");
        }

        public void BorderCapsulStatesR_Blue()
        {
            _borderCapsulStatesR.StateMachine.SendEvent("blue");
        }

        /// <summary>
        /// The arrow node sits under the panel background states.
        /// </summary>
        public void ArrowAnim_InitArrow()
        {
            _arrowAnim.StateMachine.SendEvent("initArrow");
        }

        public void ArrowAnim_ShowArrow()
        {
            _arrowAnim.StateMachine.SendEvent("showArrow");
        }

        public void ArrowAnim_HideArrow()
        {
            _arrowAnim.StateMachine.SendEvent("hideArrow");
        }

        /// <summary>
        /// ShowCoverAsync posts the same "show" and "shown" names through the awaited path, while
        /// these wrappers send them without waiting.
        /// </summary>
        public void CoverStates_Init()
        {
            _coverStates.StateMachine.SendEvent("init");
        }

        public void CoverStates_Show()
        {
            _coverStates.StateMachine.SendEvent("show");
        }

        public void CoverStates_Shown()
        {
            _coverStates.StateMachine.SendEvent("shown");
        }

        public void CoverStates_Hide()
        {
            _coverStates.StateMachine.SendEvent("hide");
        }
    
        /// <summary>
        /// Lookups go from parent to child, and each child is searched under a node found on an
        /// earlier line, so reordering a line before its parent's lookup would search from a null
        /// field. The base implementation runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bg = _sceneObject.FindById<LinearLayoutGroupNode>("bg");
            _coverStates = _sceneObject.FindById<ControlNode>("coverStates");
            // The counter and background states are searched under _bg, not the whole scene
            // object, so they must be descendants of the "bg" layout.
            _counterStates = _bg.FindById<ControlNode>("counterStates");
            _panelBgStates = _bg.FindById<ControlNode>("panelBgStates");
            _itemsCounterMain = _counterStates.FindById<BitmapTextNode>("itemsCounterMain");
            _side_R = _panelBgStates.FindById<RenderStatesNode>("side_R");
            _side_L = _panelBgStates.FindById<RenderStatesNode>("side_L");
            _glowCapsulStates = _panelBgStates.FindById<ControlNode>("glowCapsulStates");
            _center = _panelBgStates.FindById<ContainerNode>("center");
            _borderCapsulStatesL = _panelBgStates.FindById<ControlNode>("borderCapsulStatesL");
            _borderCapsulStatesR = _panelBgStates.FindById<ControlNode>("borderCapsulStatesR");
            _arrowAnim = _panelBgStates.FindById<ControlNode>("arrowAnim");
            _closeButtonStates = _side_R.FindById<ControlNode>("closeButtonStates");
            _menuButton = _side_R.FindById<ButtonNode>("menuButton");
            _dropDownHolder = _side_R.FindById<ContainerNode>("dropDownHolder");
            _buttonStatesContainer = _side_R.FindById<ControlNode>("buttonStatesContainer");
            _fakeBtn = _side_R.FindById<ControlNode>("fakeBtn");
            _logoStatesContainer = _side_L.FindById<ControlNode>("logoStatesContainer");
            _capsulColor = _center.FindById<ControlNode>("capsulColor");
            _statesCapsule = _center.FindById<ControlNode>("statesCapsule");
            // The close button is searched inside its states node, and the star shop holder and
            // info button inside the button states container.
            _closeBtn = _closeButtonStates.FindById<ButtonNode>("closeBtn");
            _starShopHolder = _buttonStatesContainer.FindById<ContainerNode>("starShopHolder");
            _infoButton = _buttonStatesContainer.FindById<ButtonNode>("infoButton");
            _logoContainer = _logoStatesContainer.FindById<ContainerNode>("logoContainer");
            _groupNameContainer = _logoStatesContainer.FindById<ContainerNode>("GroupNameContainer");
            _capsuleTxt = _statesCapsule.FindById<RenderStatesNode>("capsuleTxt");
            _completeAllGroupsTxt = _statesCapsule.FindById<RenderStatesNode>("completeAllGroupsTxt");
            _starConverterTxt = _statesCapsule.FindById<BitmapTextNode>("starConverterTxt");
            _multiplierBadge = _statesCapsule.FindById<ControlNode>("multiplierBadge");
            _logoPlaceholder = _logoContainer.FindById<ContainerNode>("logoPlaceholder");
            _groupName = _groupNameContainer.FindById<MultilineBitmapTextNode>("GroupName");
            // Searched from _capsuleTxt, which carries the same id "capsuleTxt". This field is
            // typed as a ContainerNode, while _capsuleTxt is a RenderStatesNode.
            _capsuleTxtcapsuleTxt = _capsuleTxt.FindById<ContainerNode>("capsuleTxt");
            _groupNameTxt = _capsuleTxt.FindById<MultilineBitmapTextNode>("groupNameTxt");
            _groupNameTxtCompleted = _capsuleTxt.FindById<MultilineBitmapTextNode>("groupNameTxtCompleted");
            _hoursTxt = _capsuleTxt.FindById<BitmapTextNode>("hoursTxt");
            _minutesTxt = _capsuleTxt.FindById<BitmapTextNode>("minutesTxt");
            _secondsTxt = _capsuleTxt.FindById<BitmapTextNode>("secondsTxt");
            _rewardTxt = _completeAllGroupsTxt.FindById<BitmapTextNode>("rewardTxt");
            _rewardLineText = _completeAllGroupsTxt.FindById<BitmapTextNode>("rewardLineText");
            _txt = _completeAllGroupsTxt.FindById<MultilineBitmapTextNode>("txt");
            _multiplier = _multiplierBadge.FindById<BitmapTextNode>("multiplier");
            _text = _capsuleTxtcapsuleTxt.FindById<MultilineBitmapTextNode>("text");
            _rewardBingoText = _capsuleTxtcapsuleTxt.FindById<BitmapTextNode>("rewardBingoText");
            base.InitializeComponents();
        }

        /// <summary>
        /// The node fields are assigned only in InitializeComponents and stay null until it runs.
        /// They are protected, so subclasses can reach the same nodes.
        /// </summary>
        protected LinearLayoutGroupNode _bg;
        protected ControlNode _coverStates;
        protected ControlNode _counterStates;
        protected ControlNode _panelBgStates;
        protected BitmapTextNode _itemsCounterMain;
        protected RenderStatesNode _side_R;
        protected RenderStatesNode _side_L;
        protected ControlNode _glowCapsulStates;
        protected ContainerNode _center;
        protected ControlNode _borderCapsulStatesL;
        protected ControlNode _borderCapsulStatesR;
        protected ControlNode _arrowAnim;
        protected ControlNode _closeButtonStates;
        protected ButtonNode _menuButton;
        protected ContainerNode _dropDownHolder;
        protected ControlNode _buttonStatesContainer;
        protected ControlNode _fakeBtn;
        protected ControlNode _logoStatesContainer;
        protected ControlNode _capsulColor;
        protected ControlNode _statesCapsule;
        protected ButtonNode _closeBtn;
        protected ContainerNode _starShopHolder;
        protected ButtonNode _infoButton;
        protected ContainerNode _logoContainer;
        protected ContainerNode _groupNameContainer;
        protected RenderStatesNode _capsuleTxt;
        protected RenderStatesNode _completeAllGroupsTxt;
        protected BitmapTextNode _starConverterTxt;
        protected ControlNode _multiplierBadge;
        protected ContainerNode _logoPlaceholder;
        protected MultilineBitmapTextNode _groupName;
        protected ContainerNode _capsuleTxtcapsuleTxt;
        protected MultilineBitmapTextNode _groupNameTxt;
        protected MultilineBitmapTextNode _groupNameTxtCompleted;
        protected BitmapTextNode _hoursTxt;
        protected BitmapTextNode _minutesTxt;
        protected BitmapTextNode _secondsTxt;
        protected BitmapTextNode _rewardTxt;
        protected BitmapTextNode _rewardLineText;
        protected MultilineBitmapTextNode _txt;
        protected BitmapTextNode _multiplier;
        protected MultilineBitmapTextNode _text;
        protected BitmapTextNode _rewardBingoText;
 
        /// <summary>
        /// Name constants matching the literal events sent by the wrappers. IsInState and
        /// PostStateMachineEventAsync use them, so changing a wrapper's literal without changing
        /// its constant would make the two paths disagree.
        /// </summary>
        public static class States
        {        
            public const string Empty = "empty";
            public const string Show = "show";
            public const string ShowStaticCounter = "showStaticCounter";
            public const string Hide = "hide";
            public const string Init = "init";
            public const string StaticShow = "staticShow";
            public const string OnAlbum = "on_album";
            public const string OnGroup = "on_group";
            public const string Up = "up";
            public const string Spares = "spares";
            public const string Info = "info";
            public const string On = "on";
            public const string Off = "off";
            public const string AlbumLogo = "albumLogo";
            public const string GroupLogo = "groupLogo";
            public const string StarShopLogo = "starShopLogo";
            public const string BingoLogo = "bingoLogo";
            public const string Default = "default";
            public const string Blue = "blue";
            public const string AlbumCapsuleTxt = "album_capsule_txt";
            public const string AlbumAminTxt = "album_amin_txt";
            public const string GroupCapsuleTxt = "group_capsule_txt";
            public const string GroupCapsuleTxtAnim = "group_capsule_txt_anim";
            public const string GroupCapsuleComplete = "group_capsule_complete";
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
            public const string InitArrow = "initArrow";
            public const string ShowArrow = "showArrow";
            public const string HideArrow = "hideArrow";
            /// <summary>
            /// The only entry with no wrapper of its own besides CoverStates_Shown. ShowCoverAsync
            /// posts it after "show".
            /// </summary>
            public const string Shown = "shown";
        }
    }
}
