/*
 * Drives the XmasMatch memory board game popup by wrapping a scene object and exposing it through
 * IMemoryBoardGameScreen. InitializeComponents looks up named nodes in the scene tree, parents
 * before children, and then calls the base version. OnInitialize collects the 28 item nodes and 28
 * holder nodes into index-ordered lists and turns scene button clicks into the public events. The
 * rest of the class changes the screen by sending string events to the state machines of those
 * nodes. Two of them post an event and return a Task, so callers can await an animation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.FeatureChecker;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
    using Widgets = Monosyne.Scene.V3.Widgets;

    /// <summary>
    /// Ties the screen to the scene object at this path. Every node ID that InitializeComponents
    /// looks up must exist in that scene.
    /// </summary>
    [SceneResource("XmasMatch/MemoryBoardGameBoard/scene.object", AsyncStates.Asynchronous)]
    public class XmasMatchScreen : PopupV3Layout<Unit>, IMemoryBoardGameScreen
    {
        /// <summary>
        /// Raised when the _fade button is clicked. The handler is wired in OnInitialize.
        /// </summary>
        public event Action FadeClicked;
        /// <summary>
        /// Raised by ShowPlantAnim. That runs on a _btn click or on SetPlantState(true), so the
        /// event fires at that moment and not at the end of any animation.
        /// </summary>
        public event Action PlantAnimEnd;

        /// <summary>
        /// Raised when the _goSpin button inside _btnStates is clicked.
        /// </summary>
        public event Action DisabledStateBtnClicked;
        /// <summary>
        /// Raised when the _firsteStateBt button inside _mail_popup is clicked.
        /// </summary>
        public event Action FirstStateBtnClicked;
        /// <summary>
        /// Raised when the _buyMoreBtn button inside _btnStates is clicked.
        /// </summary>
        public event Action BuyMoreBtnClicked;

        /// <summary>
        /// Holds the event names used by the scene state machines. The methods below send equal
        /// string literals rather than these constants, so renaming a scene event means editing
        /// both places.
        /// </summary>
        public static class States
        {
            public const string ActiveState = "activeState";
            public const string FirsteState = "firsteState";
            public const string DisableState = "disableState";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string ShowFade = "showFade";
            public const string Up = "up";
            public const string Hower = "hower";
            public const string Default = "default";
            public const string PlaySound = "playSound";
            public const string SoundOff = "soundOff";
            public const string Episode1 = "episode1";
            public const string Episode2 = "episode2";
            public const string Dis = "dis";
            public const string IdleRepeat = "idle_repeat";
            public const string StaticTopPanel = "static_top_panel";
            public const string HideTopPanel = "hide_top_panel";
            public const string ShowTopPanel = "show_top_panel";
            public const string Start = "start";
            public const string Anim = "anim";
            public const string TwoBtn = "twoBtn";
            public const string OneBtn = "oneBtn";
            public const string Idle = "idle";
            public const string CoinsToss = "coins_toss";
            public const string IdlePopup = "idle_popup";
            public const string Empty = "empty";
            public const string CoinsTossRepeat = "coins_toss_repeat";
            public const string Pause = "pause";
            public const string Play = "play";
            public const string Off = "off";
            public const string On = "on";
            public const string MailIn = "mail_in";
            public const string MailOut = "mail_out";
        }

        /// <summary>
        /// Tracks whether ShiftTopPanelUp has hidden the top panel. It lets ShiftTopPanelUp and
        /// RestoreTopPanelPosition send their event only on a real change.
        /// </summary>
        private bool _topPanelShifted;
        /// <summary>
        /// Read on every SetTooltipBtnState call, so a change in the BuyMoreBoardGame feature shows
        /// up the next time the tooltip buttons are set.
        /// </summary>
        private readonly IFeaturesChecker _featureChecker;

        /// <summary>
        /// Exposes the container found as "topPanelHolder" inside the top panel animation node, so
        /// callers can place content that moves with that panel.
        /// </summary>
        public ContainerNode TopPanelHolder => _topPanelHolder;
        /// <summary>
        /// Returns the "background" layout node under boardContent, not the inner node with the
        /// same ID that _backgroundbackground holds.
        /// </summary>
        public ContainerNode BgHolder => _background;
        public ContainerNode WalkthroughHolder => _walkthroughHolder;
        /// <summary>
        /// Filled in OnInitialize so that ItemsList[i] is the node with ID "item" + i, for i from 0
        /// to 27. It is null until OnInitialize runs.
        /// </summary>
        public List<ContainerNode> ItemsList { get; private set; }
        /// <summary>
        /// Filled in OnInitialize so that HoldersList[i] is the node with ID "fox" + i, for i from
        /// 0 to 27, matching ItemsList index for index.
        /// </summary>
        public List<ContainerNode> HoldersList { get; private set; }

        /// <summary>
        /// Keeps the feature checker for the button layout choice in SetTooltipBtnState and passes
        /// the root node to the popup base.
        /// </summary>
        public XmasMatchScreen(ContainerNode node, IFeaturesChecker featureChecker) : base(node)
        {
            _featureChecker = featureChecker;
        }

        protected override void OnInitialize()
        {
            // Runs the base initialization first, before the lists are built and the click
            // handlers are wired.
            base.OnInitialize();

            // Reads the item fields set in InitializeComponents, so it depends on those lookups
            // having run first. The list is in numeric order even though the fields are declared
            // and looked up in a scattered order, such as 0, 7, 14, 21, 3.
            ItemsList = new List<ContainerNode>
            {
                _item0,
                _item1,
                _item2,
                _item3,

                _item4,
                _item5,
                _item6,
                _item7,

                _item8,
                _item9,
                _item10,
                _item11,

                _item12,
                _item13,
                _item14,
                _item15,

                _item16,
                _item17,
                _item18,
                _item19,

                _item20,
                _item21,
                _item22,
                _item23,

                _item24,
                _item25,
                _item26,
                _item27
            };

            // Same numeric ordering as ItemsList, so the holder at index i pairs with the item at
            // index i.
            HoldersList = new List<ContainerNode>
            {
                _fox0,
                _fox1,
                _fox2,
                _fox3,

                _fox4,
                _fox5,
                _fox6,
                _fox7,

                _fox8,
                _fox9,
                _fox10,
                _fox11,

                _fox12,
                _fox13,
                _fox14,
                _fox15,

                _fox16,
                _fox17,
                _fox18,
                _fox19,

                _fox20,
                _fox21,
                _fox22,
                _fox23,

                _fox24,
                _fox25,
                _fox26,
                _fox27
            };

            // The lambda reads FadeClicked when the click happens, so handlers added after
            // OnInitialize are still called. With no subscribers the null-conditional call does
            // nothing.
            _fade.Clicked += () => FadeClicked?.Invoke();
            // A _btn click goes straight to ShowPlantAnim, which raises PlantAnimEnd. No plant
            // state machine event is sent.
            _btn.Clicked += ShowPlantAnim;

            _firsteStateBt.Clicked += ()=> FirstStateBtnClicked?.Invoke();
            _buyMoreBtn.Clicked += () => BuyMoreBtnClicked?.Invoke();
            // The _goSpin button raises DisabledStateBtnClicked, not an event named after the
            // button.
            _goSpin.Clicked += () => DisabledStateBtnClicked?.Invoke();
        }

        /// <summary>
        /// Reports whether a board index falls in the area covered by the top panel. Only the first
        /// seven indices count: 6 gives true and 7 gives false. Negative values also give true,
        /// since the only check is index &lt; 7.
        /// </summary>
        public bool OverlapsTopArea(int index)
        {
            return index < 7;
        }

        /// <summary>
        /// Hides the top panel through its state machine at most once until RestoreTopPanelPosition
        /// is called. A second call while shifted returns early and sends nothing.
        /// </summary>
        public void ShiftTopPanelUp()
        {
            // This guard stops the hide_top_panel event from being sent again while the panel is
            // already hidden.
            if (_topPanelShifted) return;

            _topPanelShifted = true;

            TopPanelAnim_HideTopPanel();
        }

        /// <summary>
        /// Undoes ShiftTopPanelUp. If the panel was never shifted, it returns without sending
        /// show_top_panel.
        /// </summary>
        public void RestoreTopPanelPosition()
        {
            // Calling TopPanelAnim_HideTopPanel directly does not set _topPanelShifted, so a later
            // call here would return at this guard and leave the panel hidden.
            if (!_topPanelShifted) return;

            _topPanelShifted = false;

            TopPanelAnim_ShowTopPanel();
        }

        /// <summary>
        /// Only raises PlantAnimEnd. It drives no scene node itself.
        /// </summary>
        private void ShowPlantAnim()
        {
            PlantAnimEnd?.Invoke();
        }

        /// <summary>
        /// Shows the tooltip, sets its button layout from the feature checker, then shows the fade.
        /// It sends the same events in the same order as ShowDisabledBoardState.
        /// </summary>
        public void SetScreenInactiveState()
        {
            Tooltip_Show();
            // Picks the two-button or one-button tooltip layout before the fade is shown.
            SetTooltipBtnState();
            FadeStates_Show();
        }

        /// <summary>
        /// Hides the tooltip and the fade. The _btnStates layout is left as it is, and the next
        /// SetScreenInactiveState sets it again anyway.
        /// </summary>
        public void HideScreenInactiveState()
        {
            Tooltip_Hide();
            FadeStates_Hide();
        }

        /// <summary>
        /// Only a true value does anything, and it raises PlantAnimEnd through ShowPlantAnim. A
        /// false value sends nothing and leaves the plant as it is.
        /// </summary>
        public void SetPlantState(bool isPlant)
        {
            if (isPlant)
            {
                ShowPlantAnim();
            }
        }

        /// <summary>
        /// Posts "coins_toss" to the fox_coins node and returns a Task the caller can await. The
        /// same token goes both to the post and to the WithCancellation wrapper.
        /// </summary>
        public Task ShowCoinsFoxAnimAsync(CancellationToken token)
        {
            return _fox_coins.PostStateMachineEventAsync("coins_toss", token).WithCancellation(token);
        }

        /// <summary>
        /// Posts "start" to the extra-pick animation node and returns an awaitable Task.
        /// ExtraPickAnimation_Start sends the same event without returning anything to wait on.
        /// </summary>
        public Task ShowExtraPickAnimAsync(CancellationToken token)
        {
            return _extraPickAnimation.PostStateMachineEventAsync("start", token).WithCancellation(token);
        }

        /// <summary>
        /// Moves the screenStates machine to "activeState". It does not hide the tooltip or fade
        /// that the disabled state shows.
        /// </summary>
        public void ShowActiveBoardState()
        {
            ScreenStates_ActiveState();
        }

        /// <summary>
        /// Sends the same three events as SetScreenInactiveState. It does not send "disableState"
        /// to _screenStates, which only ScreenStates_DisableState does.
        /// </summary>
        public void ShowDisabledBoardState()
        {
            Tooltip_Show();
            SetTooltipBtnState();
            FadeStates_Show();
        }


        /// <summary>
        /// Chooses the tooltip button layout each time it is called. "twoBtn" is used when
        /// BuyMoreBoardGame is enabled, so _buyMoreBtn and _goSpin both belong to _btnStates.
        /// Otherwise "oneBtn" is used.
        /// </summary>
        private void SetTooltipBtnState()
        {
            if (_featureChecker.IsEnabled(FeatureType.BuyMoreBoardGame))
            {
                BtnStates_TwoBtn();
            }
            else
            {
                BtnStates_OneBtn();
            }
        }

        /// <summary>
        /// Sends "firsteState" to the top-level screenStates machine.
        /// </summary>
        public void ShowFirstBoardState()
        {
            ScreenStates_FirsteState();
        }

        /// <summary>
        /// Sends "anim" to the tooltip_water node, which contains the bird nodes looked up in
        /// InitializeComponents.
        /// </summary>
        public void ShowTooltipWaterAnimState()
        {
            TooltipWater_Anim();
        }

        /// <summary>
        /// Returns tooltip_water to its "default" state.
        /// </summary>
        public void ShowTooltipWaterDefaultState()
        {
            TooltipWater_Default();
        }

        /// <summary>
        /// Posts "mail_out" to the mail popup and returns an awaitable Task. It is the same event
        /// MailPopup_MailOut sends without waiting.
        /// </summary>
        public Task ShowWelcomeAnimation(CancellationToken token)
        {
            return _mail_popup.PostStateMachineEventAsync("mail_out", token).WithCancellation(token);
        }

        /// <summary>
        /// Always returns true, whatever the screen state. How the caller treats that value is
        /// defined by PopupV3Layout.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }


        /// <summary>
        /// The methods from here on each send one literal event to one node's state machine. They
        /// are named node_event, and none of them waits for the transition or checks the current
        /// state.
        /// </summary>
        public void ScreenStates_ActiveState()
        {
            _screenStates.StateMachine.SendEvent("activeState");
        }

        public void ScreenStates_FirsteState()
        {
            _screenStates.StateMachine.SendEvent("firsteState");
        }

        public void ScreenStates_DisableState()
        {
            _screenStates.StateMachine.SendEvent("disableState");
        }

        /// <summary>
        /// _fadeStates is the parent of the _fade button, so this controls the layer whose clicks
        /// raise FadeClicked.
        /// </summary>
        public void FadeStates_Hide()
        {
            _fadeStates.StateMachine.SendEvent("hide");
        }

        public void FadeStates_Show()
        {
            _fadeStates.StateMachine.SendEvent("show");
        }

        public void FadeStates_ShowFade()
        {
            _fadeStates.StateMachine.SendEvent("showFade");
        }

        /// <summary>
        /// These two events go to the _fade button's own state machine, not to its parent
        /// _fadeStates.
        /// </summary>
        public void Fade_Up()
        {
            _fade.StateMachine.SendEvent("up");
        }

        public void Fade_Hower()
        {
            _fade.StateMachine.SendEvent("hower");
        }

        public void SoundAmount_Default()
        {
            _soundAmount.StateMachine.SendEvent("default");
        }

        public void SoundAmount_PlaySound()
        {
            _soundAmount.StateMachine.SendEvent("playSound");
        }

        public void SoundBg_SoundOff()
        {
            _soundBg.StateMachine.SendEvent("soundOff");
        }

        public void SoundBg_Episode1()
        {
            _soundBg.StateMachine.SendEvent("episode1");
        }

        public void SoundBg_Episode2()
        {
            _soundBg.StateMachine.SendEvent("episode2");
        }

        public void Plant_Default()
        {
            _plant.StateMachine.SendEvent("default");
        }

        public void Plant_Show()
        {
            _plant.StateMachine.SendEvent("show");
        }

        public void Plant_Hide()
        {
            _plant.StateMachine.SendEvent("hide");
        }


        /// <summary>
        /// Changes only the look of _btn through its state machine. The Clicked subscription wired
        /// in OnInitialize is not touched here.
        /// </summary>
        public void Btn_Up()
        {
            _btn.StateMachine.SendEvent("up");
        }

        public void Btn_Dis()
        {
            _btn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// fox_coins gets fire-and-forget "hide" and "idle_repeat" here, while its "coins_toss"
        /// event is sent only by ShowCoinsFoxAnimAsync.
        /// </summary>
        public void FoxCoins_Hide()
        {
            _fox_coins.StateMachine.SendEvent("hide");
        }

        public void FoxCoins_IdleRepeat()
        {
            _fox_coins.StateMachine.SendEvent("idle_repeat");
        }

        /// <summary>
        /// These three top panel events bypass _topPanelShifted. Prefer ShiftTopPanelUp and
        /// RestoreTopPanelPosition so the flag stays in step with the panel.
        /// </summary>
        public void TopPanelAnim_StaticTopPanel()
        {
            _top_panel_anim.StateMachine.SendEvent("static_top_panel");
        }

        public void TopPanelAnim_HideTopPanel()
        {
            _top_panel_anim.StateMachine.SendEvent("hide_top_panel");
        }

        public void TopPanelAnim_ShowTopPanel()
        {
            _top_panel_anim.StateMachine.SendEvent("show_top_panel");
        }

        public void ExtraPickAnimation_Hide()
        {
            _extraPickAnimation.StateMachine.SendEvent("hide");
        }

        public void ExtraPickAnimation_Start()
        {
            _extraPickAnimation.StateMachine.SendEvent("start");
        }

        public void TooltipWater_Default()
        {
            _tooltip_water.StateMachine.SendEvent("default");
        }

        public void TooltipWater_Anim()
        {
            _tooltip_water.StateMachine.SendEvent("anim");
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent("hide");
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent("show");
        }

        /// <summary>
        /// Sent by SetTooltipBtnState when the BuyMoreBoardGame feature is enabled.
        /// </summary>
        public void BtnStates_TwoBtn()
        {
            _btnStates.StateMachine.SendEvent("twoBtn");
        }

        public void BtnStates_OneBtn()
        {
            _btnStates.StateMachine.SendEvent("oneBtn");
        }

        /// <summary>
        /// Changes only the look of _buyMoreBtn through its state machine. Its Clicked subscription
        /// stays in place.
        /// </summary>
        public void BuyMoreBtn_Up()
        {
            _buyMoreBtn.StateMachine.SendEvent("up");
        }

        public void BuyMoreBtn_Dis()
        {
            _buyMoreBtn.StateMachine.SendEvent("dis");
        }

        public void GoSpin_Up()
        {
            _goSpin.StateMachine.SendEvent("up");
        }
        
        public void GoSpin_Dis()
        {
            _goSpin.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// _elfFS has its own events and is also the parent of _elfidle, which has a separate state
        /// machine driven by the Elfidle_ methods.
        /// </summary>
        public void ElfFS_Idle()
        {
            _elfFS.StateMachine.SendEvent("idle");
        }

        public void ElfFS_CoinsToss()
        {
            _elfFS.StateMachine.SendEvent("coins_toss");
        }

        public void ElfFS_IdlePopup()
        {
            _elfFS.StateMachine.SendEvent("idle_popup");
        }

        public void ElfFS_Empty()
        {
            _elfFS.StateMachine.SendEvent("empty");
        }

        public void Elfidle_Default()
        {
            _elfidle.StateMachine.SendEvent("default");
        }

        public void Elfidle_CoinsToss()
        {
            _elfidle.StateMachine.SendEvent("coins_toss");
        }

        public void Elfidle_Idle()
        {
            _elfidle.StateMachine.SendEvent("idle");
        }

        public void Elfidle_CoinsTossRepeat()
        {
            _elfidle.StateMachine.SendEvent("coins_toss_repeat");
        }

        public void Elfidle_IdleRepeat()
        {
            _elfidle.StateMachine.SendEvent("idle_repeat");
        }

        public void ElfSounds_Pause()
        {
            _elfSounds.StateMachine.SendEvent("pause");
        }

        public void ElfSounds_Play()
        {
            _elfSounds.StateMachine.SendEvent("play");
        }

        public void PostAnim_Off()
        {
            _postAnim.StateMachine.SendEvent("off");
        }

        public void PostAnim_On()
        {
            _postAnim.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// ShowWelcomeAnimation sends the matching "mail_out" event as an awaitable post. "mail_in"
        /// has only this fire-and-forget form.
        /// </summary>
        public void MailPopup_MailIn()
        {
            _mail_popup.StateMachine.SendEvent("mail_in");
        }

        public void MailPopup_MailOut()
        {
            _mail_popup.StateMachine.SendEvent("mail_out");
        }

        public void MailPopup_Empty()
        {
            _mail_popup.StateMachine.SendEvent("empty");
        }

        /// <summary>
        /// The _firsteStateBt button lives inside _mail_popup. Its Clicked handler raises
        /// FirstStateBtnClicked.
        /// </summary>
        public void FirsteStateBt_Up()
        {
            _firsteStateBt.StateMachine.SendEvent("up");
        }

        public void FirsteStateBt_Dis()
        {
            _firsteStateBt.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// The fields below are filled by InitializeComponents from scene node IDs. Each is named
        /// after its ID, or after its parent plus its ID where IDs repeat.
        /// </summary>
        protected ControlNode _screenStates;
        protected BoundsLayoutElementNode _boardContent;
        protected ControlNode _elfFS;
        protected ControlNode _elfSounds;
        protected ControlNode _postAnim;
        /// <summary>
        /// Parent of the 22 lamp nodes. Some lamps are found as SpriteNode and the rest as
        /// ContainerNode, so each lamp's field type must match its scene node type.
        /// </summary>
        protected RenderStatesNode _lamps;
        protected ControlNode _mail_popup;
        /// <summary>
        /// The "particlesState" node directly under screenStates. It is different from
        /// _extraPickAnimationparticlesState, which has the same ID under extraPickAnimation.
        /// </summary>
        protected ControlNode _particlesState;
        protected BoundsLayoutElementNode _background;
        protected ControlNode _fadeStates;
        protected ControlNode _soundAmount;
        protected ControlNode _soundBg;
        protected ContainerNode _item0;
        protected ContainerNode _item7;
        protected ContainerNode _item14;
        protected ContainerNode _item21;
        protected ContainerNode _item3;
        protected ContainerNode _item1;
        protected ContainerNode _item2;
        protected ContainerNode _item4;
        protected ContainerNode _item5;
        protected ContainerNode _item6;
        protected ContainerNode _fox0;
        protected ContainerNode _fox3;
        protected ContainerNode _fox1;
        protected ContainerNode _fox2;
        protected ContainerNode _fox4;
        protected ContainerNode _fox5;
        protected ContainerNode _fox6;
        protected ContainerNode _item10;
        protected ContainerNode _item8;
        protected ContainerNode _item9;
        protected ContainerNode _item11;
        protected ContainerNode _item12;
        protected ContainerNode _item13;
        protected ContainerNode _fox7;
        protected ContainerNode _fox10;
        protected ContainerNode _fox8;
        protected ContainerNode _fox9;
        protected ContainerNode _fox11;
        protected ContainerNode _fox12;
        protected ContainerNode _fox13;
        protected ContainerNode _item17;
        protected ContainerNode _item15;
        protected ContainerNode _item16;
        protected ContainerNode _item18;
        protected ContainerNode _item19;
        protected ContainerNode _item20;
        protected ContainerNode _fox14;
        protected ContainerNode _fox17;
        protected ContainerNode _fox15;
        protected ContainerNode _fox16;
        protected ContainerNode _fox18;
        protected ContainerNode _fox19;
        protected ContainerNode _fox20;
        protected ContainerNode _item24;
        protected ContainerNode _item22;
        protected ContainerNode _item23;
        protected ContainerNode _item25;
        protected ContainerNode _item26;
        protected ContainerNode _item27;
        protected ContainerNode _fox21;
        protected ContainerNode _fox24;
        protected ContainerNode _fox22;
        protected ContainerNode _fox23;
        protected ContainerNode _fox25;
        protected ContainerNode _fox26;
        protected ContainerNode _fox27;
        protected ControlNode _plant;
        protected ControlNode _fox_coins;
        protected ControlNode _top_panel_anim;
        protected ControlNode _extraPickAnimation;
        /// <summary>
        /// Exposed as WalkthroughHolder.
        /// </summary>
        protected ContainerNode _walkthroughHolder;
        protected ControlNode _tooltip_water;
        protected ControlNode _tooltip;
        protected ControlNode _elfidle;
        protected ContainerNode _lamp_22;
        protected ContainerNode _lamp_21;
        protected ContainerNode _lamp_20;
        protected ContainerNode _lamp_19;
        protected ContainerNode _lamp_18;
        protected ContainerNode _lamp_17;
        protected SpriteNode _lamp_16;
        protected ContainerNode _lamp_15;
        protected ContainerNode _lamp_14;
        protected SpriteNode _lamp_13;
        protected ContainerNode _lamp_12;
        protected ContainerNode _lamp_11;
        protected SpriteNode _lamp_10;
        protected ContainerNode _lamp_09;
        protected ContainerNode _lamp_08;
        protected SpriteNode _lamp_07;
        protected ContainerNode _lamp_06;
        protected ContainerNode _lamp_05;
        protected SpriteNode _lamp_04;
        protected ContainerNode _lamp_03;
        protected ContainerNode _lamp_01;
        protected SpriteNode _lamp_02;
        protected Widgets.ButtonNode _firsteStateBt;
        protected Widgets.ButtonNode _fade;
        protected Widgets.ButtonNode _btn;
        protected ContainerNode _top_panel;
        /// <summary>
        /// The "particlesState" node found under extraPickAnimation.
        /// </summary>
        protected ControlNode _extraPickAnimationparticlesState;
        protected ContainerNode _cyrcle3;
        protected RenderStatesNode _bird;
        protected ControlNode _btnStates;
        /// <summary>
        /// The "background" node nested inside the _background layout node. Its child "animation"
        /// is _animation.
        /// </summary>
        protected ControlNode _backgroundbackground;
        /// <summary>
        /// The "background" node under fadeStates, a different node from _background.
        /// </summary>
        protected BoundsLayoutElementNode _fadeStatesbackground;
        /// <summary>
        /// The "animation" node under _backgroundbackground. It is not _backgroundanimation.
        /// </summary>
        protected ControlNode _animation;
        /// <summary>
        /// The "background" node inside _fadeStatesbackground. Its child "animation" is
        /// _backgroundanimation.
        /// </summary>
        protected ControlNode _fadeStatesbackgroundbackground;
        protected ContainerNode _topPanelHolder;
        protected ContainerNode _bird_body;
        protected Widgets.ButtonNode _buyMoreBtn;
        protected Widgets.ButtonNode _goSpin;
        /// <summary>
        /// Despite its name, this is the "animation" node under the fadeStates background chain,
        /// not under _background.
        /// </summary>
        protected ControlNode _backgroundanimation;
        protected ContainerNode _wings_to_fly;

        /// <summary>
        /// Each lookup searches under a parent field assigned by an earlier line, so the order here
        /// matters. Moving a child lookup above its parent's assignment would run FindById on a
        /// field that is still null.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Root lookup from _sceneObject. Every other node is found somewhere below
            // ScreenStates.
            _screenStates = _sceneObject.FindById<ControlNode>("ScreenStates");
            // boardContent is the parent of the board items, holders, plant, fox_coins, top panel,
            // tooltips and the fade and sound nodes.
            _boardContent = _screenStates.FindById<BoundsLayoutElementNode>("boardContent");
            _elfFS = _screenStates.FindById<ControlNode>("elfFS");
            _elfSounds = _screenStates.FindById<ControlNode>("elfSounds");
            _postAnim = _screenStates.FindById<ControlNode>("postAnim");
            _lamps = _screenStates.FindById<RenderStatesNode>("lamps");
            _mail_popup = _screenStates.FindById<ControlNode>("mail_popup");
            _particlesState = _screenStates.FindById<ControlNode>("particlesState");
            // _background is assigned here so that _backgroundbackground can be looked up under it
            // further down.
            _background = _boardContent.FindById<BoundsLayoutElementNode>("background");
            _fadeStates = _boardContent.FindById<ControlNode>("fadeStates");
            _soundAmount = _boardContent.FindById<ControlNode>("soundAmount");
            _soundBg = _boardContent.FindById<ControlNode>("soundBg");
            // The item and fox lookups follow the scene's own order, not numeric order.
            // OnInitialize rebuilds the numeric order in ItemsList and HoldersList.
            _item0 = _boardContent.FindById<ContainerNode>("item0");
            _item7 = _boardContent.FindById<ContainerNode>("item7");
            _item14 = _boardContent.FindById<ContainerNode>("item14");
            _item21 = _boardContent.FindById<ContainerNode>("item21");
            _item3 = _boardContent.FindById<ContainerNode>("item3");
            _item1 = _boardContent.FindById<ContainerNode>("item1");
            _item2 = _boardContent.FindById<ContainerNode>("item2");
            _item4 = _boardContent.FindById<ContainerNode>("item4");
            _item5 = _boardContent.FindById<ContainerNode>("item5");
            _item6 = _boardContent.FindById<ContainerNode>("item6");
            _fox0 = _boardContent.FindById<ContainerNode>("fox0");
            _fox3 = _boardContent.FindById<ContainerNode>("fox3");
            _fox1 = _boardContent.FindById<ContainerNode>("fox1");
            _fox2 = _boardContent.FindById<ContainerNode>("fox2");
            _fox4 = _boardContent.FindById<ContainerNode>("fox4");
            _fox5 = _boardContent.FindById<ContainerNode>("fox5");
            _fox6 = _boardContent.FindById<ContainerNode>("fox6");
            _item10 = _boardContent.FindById<ContainerNode>("item10");
            _item8 = _boardContent.FindById<ContainerNode>("item8");
            _item9 = _boardContent.FindById<ContainerNode>("item9");
            _item11 = _boardContent.FindById<ContainerNode>("item11");
            _item12 = _boardContent.FindById<ContainerNode>("item12");
            _item13 = _boardContent.FindById<ContainerNode>("item13");
            _fox7 = _boardContent.FindById<ContainerNode>("fox7");
            _fox10 = _boardContent.FindById<ContainerNode>("fox10");
            _fox8 = _boardContent.FindById<ContainerNode>("fox8");
            _fox9 = _boardContent.FindById<ContainerNode>("fox9");
            _fox11 = _boardContent.FindById<ContainerNode>("fox11");
            _fox12 = _boardContent.FindById<ContainerNode>("fox12");
            _fox13 = _boardContent.FindById<ContainerNode>("fox13");
            _item17 = _boardContent.FindById<ContainerNode>("item17");
            _item15 = _boardContent.FindById<ContainerNode>("item15");
            _item16 = _boardContent.FindById<ContainerNode>("item16");
            _item18 = _boardContent.FindById<ContainerNode>("item18");
            _item19 = _boardContent.FindById<ContainerNode>("item19");
            _item20 = _boardContent.FindById<ContainerNode>("item20");
            _fox14 = _boardContent.FindById<ContainerNode>("fox14");
            _fox17 = _boardContent.FindById<ContainerNode>("fox17");
            _fox15 = _boardContent.FindById<ContainerNode>("fox15");
            _fox16 = _boardContent.FindById<ContainerNode>("fox16");
            _fox18 = _boardContent.FindById<ContainerNode>("fox18");
            _fox19 = _boardContent.FindById<ContainerNode>("fox19");
            _fox20 = _boardContent.FindById<ContainerNode>("fox20");
            _item24 = _boardContent.FindById<ContainerNode>("item24");
            _item22 = _boardContent.FindById<ContainerNode>("item22");
            _item23 = _boardContent.FindById<ContainerNode>("item23");
            _item25 = _boardContent.FindById<ContainerNode>("item25");
            _item26 = _boardContent.FindById<ContainerNode>("item26");
            _item27 = _boardContent.FindById<ContainerNode>("item27");
            _fox21 = _boardContent.FindById<ContainerNode>("fox21");
            _fox24 = _boardContent.FindById<ContainerNode>("fox24");
            _fox22 = _boardContent.FindById<ContainerNode>("fox22");
            _fox23 = _boardContent.FindById<ContainerNode>("fox23");
            _fox25 = _boardContent.FindById<ContainerNode>("fox25");
            _fox26 = _boardContent.FindById<ContainerNode>("fox26");
            _fox27 = _boardContent.FindById<ContainerNode>("fox27");
            _plant = _boardContent.FindById<ControlNode>("plant");
            _fox_coins = _boardContent.FindById<ControlNode>("fox_coins");
            _top_panel_anim = _boardContent.FindById<ControlNode>("top_panel_anim");
            _extraPickAnimation = _boardContent.FindById<ControlNode>("extraPickAnimation");
            _walkthroughHolder = _boardContent.FindById<ContainerNode>("walkthroughHolder");
            _tooltip_water = _boardContent.FindById<ControlNode>("tooltip_water");
            _tooltip = _boardContent.FindById<ControlNode>("tooltip");
            // Searched under _elfFS, so _elfFS must already be set by the earlier lookup.
            _elfidle = _elfFS.FindById<ControlNode>("elfidle");
            // Lamps are looked up under _lamps, from lamp_22 down to lamp_01. Only the node type
            // passed to FindById differs between them.
            _lamp_22 = _lamps.FindById<ContainerNode>("lamp_22");
            _lamp_21 = _lamps.FindById<ContainerNode>("lamp_21");
            _lamp_20 = _lamps.FindById<ContainerNode>("lamp_20");
            _lamp_19 = _lamps.FindById<ContainerNode>("lamp_19");
            _lamp_18 = _lamps.FindById<ContainerNode>("lamp_18");
            _lamp_17 = _lamps.FindById<ContainerNode>("lamp_17");
            _lamp_16 = _lamps.FindById<SpriteNode>("lamp_16");
            _lamp_15 = _lamps.FindById<ContainerNode>("lamp_15");
            _lamp_14 = _lamps.FindById<ContainerNode>("lamp_14");
            _lamp_13 = _lamps.FindById<SpriteNode>("lamp_13");
            _lamp_12 = _lamps.FindById<ContainerNode>("lamp_12");
            _lamp_11 = _lamps.FindById<ContainerNode>("lamp_11");
            _lamp_10 = _lamps.FindById<SpriteNode>("lamp_10");
            _lamp_09 = _lamps.FindById<ContainerNode>("lamp_09");
            _lamp_08 = _lamps.FindById<ContainerNode>("lamp_08");
            _lamp_07 = _lamps.FindById<SpriteNode>("lamp_07");
            _lamp_06 = _lamps.FindById<ContainerNode>("lamp_06");
            _lamp_05 = _lamps.FindById<ContainerNode>("lamp_05");
            _lamp_04 = _lamps.FindById<SpriteNode>("lamp_04");
            _lamp_03 = _lamps.FindById<ContainerNode>("lamp_03");
            _lamp_01 = _lamps.FindById<ContainerNode>("lamp_01");
            _lamp_02 = _lamps.FindById<SpriteNode>("lamp_02");
            // Buttons are found under their animated parents: firsteStateBt under mail_popup, fade
            // under fadeStates, btn under plant. OnInitialize then wires their Clicked events.
            _firsteStateBt = _mail_popup.FindById<Widgets.ButtonNode>("firsteStateBt");
            _fade = _fadeStates.FindById<Widgets.ButtonNode>("fade");
            _btn = _plant.FindById<Widgets.ButtonNode>("btn");
            // top_panel is found here so that topPanelHolder can be found inside it a few lines
            // below.
            _top_panel = _top_panel_anim.FindById<ContainerNode>("top_panel");
            // The same ID "particlesState" found under extraPickAnimation instead of under
            // screenStates.
            _extraPickAnimationparticlesState = _extraPickAnimation.FindById<ControlNode>("particlesState");
            _cyrcle3 = _extraPickAnimation.FindById<ContainerNode>("cyrcle3");
            _bird = _tooltip_water.FindById<RenderStatesNode>("bird");
            // btnStates is found under tooltip and must be set before buyMoreBtn and goSpin are
            // looked up.
            _btnStates = _tooltip.FindById<ControlNode>("btnStates");
            // The three nested "background" and "animation" lookups depend on one another in this
            // order, so each line must follow the line that sets its parent.
            _backgroundbackground = _background.FindById<ControlNode>("background");
            _fadeStatesbackground = _fadeStates.FindById<BoundsLayoutElementNode>("background");
            _animation = _backgroundbackground.FindById<ControlNode>("animation");
            _fadeStatesbackgroundbackground = _fadeStatesbackground.FindById<ControlNode>("background");
            // The node TopPanelHolder returns, so it sits inside the panel that the hide and show
            // top panel events move.
            _topPanelHolder = _top_panel.FindById<ContainerNode>("topPanelHolder");
            _bird_body = _bird.FindById<ContainerNode>("bird_body");
            _buyMoreBtn = _btnStates.FindById<Widgets.ButtonNode>("buyMoreBtn");
            _goSpin = _btnStates.FindById<Widgets.ButtonNode>("goSpin");
            // Searches under _fadeStatesbackgroundbackground, the inner background of fadeStates,
            // and not under _backgroundbackground.
            _backgroundanimation = _fadeStatesbackgroundbackground.FindById<ControlNode>("animation");
            _wings_to_fly = _bird_body.FindById<ContainerNode>("wings_to_fly");

            // The base version runs only after every field here has been assigned.
            base.InitializeComponents();
        }
    }
}
