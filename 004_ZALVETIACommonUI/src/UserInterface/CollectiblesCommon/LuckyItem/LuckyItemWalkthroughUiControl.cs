/*
 * Drives a four-step walkthrough popup built from a scene object with many nested state-machine
 * nodes. InitializeComponents resolves those nodes by id from the root down, and OnInitialize then
 * builds a table that maps a star count to a stars event. The one-line helpers each send a single
 * named event to one node. WalkthroughActions hands the four step methods, in order, to whatever
 * consumes IWalkthroughActionsProvider. The setters fill in the card name, the multiplier bubble,
 * the star counter and the switch-button label, and some of them also choose the state that shows
 * that text.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.WalkthroughCommon;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.LuckyItem
{
    [SceneResource("CollectiblesCommon/LuckyItemWalkthrough/screen.object")]
    public class LuckyItemWalkthroughUiControl : PopupV3Layout<Unit>, IWalkthroughActionsProvider
    {
        /// <summary>
        /// The values are event names that must match those defined in the scene object. Several
        /// nodes share one name: "up" goes to all three buttons.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Step1 = "step1";
            public const string Step2 = "step2";
            public const string Step3 = "step3";
            public const string Step4 = "step4";
            public const string SimpleItem = "simpleItem";
            public const string HideBg = "hideBg";
            public const string CardStatic = "cardStatic";
            public const string CardHide = "cardHide";
            public const string SimpleItemState = "simpleItemState";
            public const string PowerItemState = "powerItemState";
            public const string CountStatic = "countStatic";
            public const string CountOff = "countOff";
            public const string NameStatic = "nameStatic";
            public const string CardNameHide = "cardNameHide";
            public const string HideStars = "hideStars";
            public const string N1star = "1star";
            public const string N2stars = "2stars";
            public const string N3stars = "3stars";
            public const string N4stars = "4stars";
            public const string N5stars = "5stars";
            public const string Up = "up";
            public const string SwitchIntro = "switchIntro";
            public const string ClaimIntro = "claimIntro";
            public const string DoubleBtnChange = "doubleBtnChange";
            public const string DoubleBtn = "doubleBtn";
            public const string HideBtn = "hideBtn";
            public const string HideSwitch = "hideSwitch";
            public const string ShowSwitch = "showSwitch";
            public const string TxtOff = "txtOff";
            public const string TxtSwitch = "txtSwitch";
            public const string TxtSwitchDynamic = "txtSwitchDynamic";
            public const string HideClaim = "hideClaim";
            public const string ShowClaim = "showClaim";
        }

        /// <summary>
        /// Indexed by star count, from 0 to 5, and filled only in OnInitialize; until then it is
        /// null and SetStarState would throw.
        /// </summary>
        private Action[] _starsStates;

        protected ControlNode _popupStates;
        protected ControlNode _cardBackgroundStates;
        protected ControlNode _cardStates;

        protected ContainerNode _starsCount;
        protected ControlNode _cardNameStates;
        protected ControlNode _cardStarStates;
        protected ButtonNode _nextBtn;
        protected ControlNode _btnStates;
        protected ControlNode _placeholderStates;
        protected BitmapTextNode _starTxt;
        protected ControlNode _countBubbleStates;
        protected MultilineBitmapTextNode _cardNameTxt;
        protected ContainerNode _frameHolder;
        protected ControlNode _switchBtnStates;
        protected ControlNode _claimBtnStates;
        protected ContainerNode _simpleItemPlaceholder;
        protected ContainerNode _powerItemPlaceholder;
        protected BitmapTextNode _bubbleTxt;
        protected ButtonNode _switchBtn;
        protected ButtonNode _claimBtn;
        protected ContainerNode _simpleSwitchBtnPlaceholder;
        protected ControlNode _simpleBtnTxtStates;
        protected ColorCorrectionNode _simpleClaimBtnPlaceholder;
        protected BitmapTextNode _simpleSwitchBtnTxt;
        protected BitmapTextNode _switchBtnAmount;

        /// <summary>
        /// Despite its name, it returns the simple-item placeholder inside placeholderStates, not
        /// the card node itself.
        /// </summary>
        public ContainerNode CardContainer => _simpleItemPlaceholder;

        /// <summary>
        /// The container inside the switch button, where callers can add their own content.
        /// </summary>
        public ContainerNode SwitchButtonPlaceholder => _simpleSwitchBtnPlaceholder;

        public ContainerNode FramePlaceholder => _frameHolder;

        /// <summary>
        /// A new list is built on every read, so changing the returned list does not alter the
        /// popup. The order sets the step sequence: index 0 is step1 and index 3 is step4.
        /// </summary>
        public List<Func<CancellationToken, Task>> WalkthroughActions => new List<Func<CancellationToken, Task>>
        {
            ShowStep1Async,
            ShowStep2Async,
            ShowStep3Async,
            ShowStep4Async
        };

        public LuckyItemWalkthroughUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The array position equals the star count: index 0 hides the stars, and index n sends
            // the "n star(s)" event for n from 1 to 5. Reordering these entries would shift every
            // count by one state.
            _starsStates = new Action[]
            {
                CardStarStates_HideStars,
                CardStarStates_1star,
                CardStarStates_2stars,
                CardStarStates_3stars,
                CardStarStates_4stars,
                CardStarStates_5stars
            };
        }

        /// <summary>
        /// Unlike PopupStates_Step1, this posts through PostStateMachineEventAsync, passing the
        /// caller's token and returning its Task so a walkthrough runner can await each step. The
        /// other three step methods differ only in the event name.
        /// </summary>
        public Task ShowStep1Async(CancellationToken token) =>
            _popupStates.PostStateMachineEventAsync(States.Step1, token);

        public Task ShowStep2Async(CancellationToken token) =>
            _popupStates.PostStateMachineEventAsync(States.Step2, token);

        public Task ShowStep3Async(CancellationToken token) =>
            _popupStates.PostStateMachineEventAsync(States.Step3, token);

        public Task ShowStep4Async(CancellationToken token) =>
            _popupStates.PostStateMachineEventAsync(States.Step4, token);

        public void SetStarState(int count)
        {
            // There is no range check: any count outside 0 to 5 makes the array index throw
            // IndexOutOfRangeException. For example, SetStarState(0) hides the stars and
            // SetStarState(4) sends "4stars".
            _starsStates[count].Invoke();
        }

        public void SetCardName(string name)
        {
            // Only writes the text; showing or hiding it is left to CardNameStates_NameStatic or
            // CardNameStates_CardNameHide.
            _cardNameTxt.TextRenderer.Text = name;
        }

        public void SetStarCount()
        {
            // Takes no argument and always writes the literal "0" to the star counter text.
            _starTxt.TextRenderer.Text = "0";
        }

        public void SetMultiplier(int multiplier)
        {
            // Zero hides the bubble and returns before the text is written, so the old text stays
            // in the hidden node.
            if (multiplier == 0)
            {
                CountBubbleStates_CountOff();
                return;
            }

            CountBubbleStates_CountStatic();
            // The bubble is shown first and then its text is set. For example, 3 becomes "x3", and
            // a negative value such as -2 becomes "x-2", since only zero is treated specially.
            _bubbleTxt.TextRenderer.Text = string.Format("x{0}", multiplier);
        }

        public void SetButtonText(string text)
        {
            // Moves the button text states to txtSwitch before writing the label into
            // simpleSwitchBtnTxt. The other text node under the same states, switchBtnAmount, is
            // left untouched.
            SimpleBtnTxtStates_TxtSwitch();
            _simpleSwitchBtnTxt.TextRenderer.Text = text;
        }

        /// <summary>
        /// These fire-and-forget helpers send the event directly and return nothing, so the caller
        /// cannot await the transition the way it can with the ShowStep methods.
        /// </summary>
        public void PopupStates_Hide()
        {
            _popupStates.StateMachine.SendEvent(States.Hide);
        }

        public void PopupStates_Step1()
        {
            _popupStates.StateMachine.SendEvent(States.Step1);
        }

        public void PopupStates_Step2()
        {
            _popupStates.StateMachine.SendEvent(States.Step2);
        }

        public void PopupStates_Step3()
        {
            _popupStates.StateMachine.SendEvent(States.Step3);
        }

        public void PopupStates_Step4()
        {
            _popupStates.StateMachine.SendEvent(States.Step4);
        }

        public void CardBackgroundStates_SimpleItem()
        {
            _cardBackgroundStates.StateMachine.SendEvent(States.SimpleItem);
        }

        public void CardBackgroundStates_HideBg()
        {
            _cardBackgroundStates.StateMachine.SendEvent(States.HideBg);
        }

        public void CardStates_CardStatic()
        {
            _cardStates.StateMachine.SendEvent(States.CardStatic);
        }

        public void CardStates_CardHide()
        {
            _cardStates.StateMachine.SendEvent(States.CardHide);
        }

        public void PlaceholderStates_SimpleItemState()
        {
            _placeholderStates.StateMachine.SendEvent(States.SimpleItemState);
        }

        public void PlaceholderStates_PowerItemState()
        {
            _placeholderStates.StateMachine.SendEvent(States.PowerItemState);
        }

        public void CountBubbleStates_CountStatic()
        {
            _countBubbleStates.StateMachine.SendEvent(States.CountStatic);
        }

        public void CountBubbleStates_CountOff()
        {
            _countBubbleStates.StateMachine.SendEvent(States.CountOff);
        }

        public void CardNameStates_NameStatic()
        {
            _cardNameStates.StateMachine.SendEvent(States.NameStatic);
        }

        public void CardNameStates_CardNameHide()
        {
            _cardNameStates.StateMachine.SendEvent(States.CardNameHide);
        }

        /// <summary>
        /// This is the action at index 0 of _starsStates, used for a count of zero.
        /// </summary>
        public void CardStarStates_HideStars()
        {
            _cardStarStates.StateMachine.SendEvent(States.HideStars);
        }

        public void CardStarStates_1star()
        {
            _cardStarStates.StateMachine.SendEvent(States.N1star);
        }

        public void CardStarStates_2stars()
        {
            _cardStarStates.StateMachine.SendEvent(States.N2stars);
        }

        public void CardStarStates_3stars()
        {
            _cardStarStates.StateMachine.SendEvent(States.N3stars);
        }

        public void CardStarStates_4stars()
        {
            _cardStarStates.StateMachine.SendEvent(States.N4stars);
        }

        public void CardStarStates_5stars()
        {
            _cardStarStates.StateMachine.SendEvent(States.N5stars);
        }

        /// <summary>
        /// Sends "up" to the button's own state machine, not to a container. SwitchBtn_Up and
        /// ClaimBtn_Up do the same for the other two buttons.
        /// </summary>
        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent(States.Up);
        }

        public void BtnStates_SwitchIntro()
        {
            _btnStates.StateMachine.SendEvent(States.SwitchIntro);
        }

        public void BtnStates_ClaimIntro()
        {
            _btnStates.StateMachine.SendEvent(States.ClaimIntro);
        }

        public void BtnStates_DoubleBtnChange()
        {
            _btnStates.StateMachine.SendEvent(States.DoubleBtnChange);
        }

        public void BtnStates_DoubleBtn()
        {
            _btnStates.StateMachine.SendEvent(States.DoubleBtn);
        }

        public void BtnStates_HideBtn()
        {
            _btnStates.StateMachine.SendEvent(States.HideBtn);
        }

        public void SwitchBtnStates_HideSwitch()
        {
            _switchBtnStates.StateMachine.SendEvent(States.HideSwitch);
        }

        public void SwitchBtnStates_ShowSwitch()
        {
            _switchBtnStates.StateMachine.SendEvent(States.ShowSwitch);
        }

        public void SwitchBtn_Up()
        {
            _switchBtn.StateMachine.SendEvent(States.Up);
        }

        public void SimpleBtnTxtStates_TxtOff()
        {
            _simpleBtnTxtStates.StateMachine.SendEvent(States.TxtOff);
        }

        public void SimpleBtnTxtStates_TxtSwitch()
        {
            _simpleBtnTxtStates.StateMachine.SendEvent(States.TxtSwitch);
        }

        public void SimpleBtnTxtStates_TxtSwitchDynamic()
        {
            _simpleBtnTxtStates.StateMachine.SendEvent(States.TxtSwitchDynamic);
        }

        public void ClaimBtnStates_HideClaim()
        {
            _claimBtnStates.StateMachine.SendEvent(States.HideClaim);
        }

        public void ClaimBtnStates_ShowClaim()
        {
            _claimBtnStates.StateMachine.SendEvent(States.ShowClaim);
        }

        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // The nodes are resolved from the root down, and every later lookup searches inside a
            // node found earlier. For example, _simpleSwitchBtnTxt is found via popupStates, then
            // btnStates, switchBtnStates, switchBtn and simpleBtnTxtStates, so moving a node in
            // the scene object breaks every lookup below it.
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _cardBackgroundStates = _popupStates.FindById<ControlNode>("cardBackgroundStates");
            _cardStates = _popupStates.FindById<ControlNode>("cardStates");
            _starsCount = _popupStates.FindById<ContainerNode>("starsCount");
            _cardNameStates = _popupStates.FindById<ControlNode>("cardNameStates");
            _cardStarStates = _popupStates.FindById<ControlNode>("cardStarStates");
            _nextBtn = _popupStates.FindById<ButtonNode>("nextBtn");
            _btnStates = _popupStates.FindById<ControlNode>("btnStates");
            _placeholderStates = _cardStates.FindById<ControlNode>("placeholderStates");
            _starTxt = _starsCount.FindById<BitmapTextNode>("starTxt");
            _countBubbleStates = _starsCount.FindById<ControlNode>("countBubbleStates");
            _cardNameTxt = _cardNameStates.FindById<MultilineBitmapTextNode>("cardNameTxt");
            _frameHolder = _btnStates.FindById<ContainerNode>("frameHolder");
            _switchBtnStates = _btnStates.FindById<ControlNode>("switchBtnStates");
            _claimBtnStates = _btnStates.FindById<ControlNode>("claimBtnStates");
            _simpleItemPlaceholder = _placeholderStates.FindById<ContainerNode>("simpleItemPlaceholder");
            _powerItemPlaceholder = _placeholderStates.FindById<ContainerNode>("powerItemPlaceholder");
            _bubbleTxt = _countBubbleStates.FindById<BitmapTextNode>("bubbleTxt");
            _switchBtn = _switchBtnStates.FindById<ButtonNode>("switchBtn");
            _claimBtn = _claimBtnStates.FindById<ButtonNode>("claimBtn");
            _simpleSwitchBtnPlaceholder = _switchBtn.FindById<ContainerNode>("simpleSwitchBtnPlaceholder");
            _simpleBtnTxtStates = _switchBtn.FindById<ControlNode>("simpleBtnTxtStates");
            // This placeholder is typed as a ColorCorrectionNode, unlike the other placeholders,
            // which are ContainerNodes; the scene node must be of that type for this lookup.
            _simpleClaimBtnPlaceholder = _claimBtn.FindById<ColorCorrectionNode>("simpleClaimBtnPlaceholder");
            _simpleSwitchBtnTxt = _simpleBtnTxtStates.FindById<BitmapTextNode>("simpleSwitchBtnTxt");
            _switchBtnAmount = _simpleBtnTxtStates.FindById<BitmapTextNode>("switchBtnAmount");
            // Base setup runs only after every field has been assigned.
            base.InitializeComponents();
        }
    }
}
