/*
 * Binds a popup scene to code. InitializeComponents looks up every named node by id, each under
 * its parent node. OnInitialize then wraps the eight box buttons, their gift state nodes and the
 * shared pick-prize state node into PrizeBox helpers. Callers drive the screen by sending event
 * names to the state machines of these nodes, either through the one-line Node_Event methods or
 * through wrappers such as ShowCorgiGame and ShowCoin, and they fill text nodes with balances,
 * costs and a countdown. A box click travels from its button to its PrizeBox, then to
 * OnBoxClicked, and leaves through BoxClicked with the box number; Dispose unhooks the box
 * handlers before the base popup is disposed.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Detail;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Logging;
using Monosyne.Renderers;
using Monosyne.Scene;
using Monosyne.Scene.Layers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Components;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Buttons;
using Monosyne.Tools;
using Monosyne.Utils;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using System;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Pet {
    [SceneResource("PetPrizeNook/Game/scene.object", AsyncStates.PassThrough)]
    public partial class PetPrizeCorgiNookGameUiControl : PopupV3Layout<Unit> {
        /// <summary>
        /// Event names used by the scene's state machines. The helper methods below pass their own
        /// string literals, so renaming a constant here does not change what they send; only
        /// PrizeBox.HideGift reads one of these constants, Empty.
        /// </summary>
        public static class States {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Static = "static";
            public const string Anim = "anim";
            public const string ShowBoxesNoPick = "showBoxesNoPick";
            public const string ShowBenefits = "showBenefits";
            public const string BoxShuffle = "boxShuffle";
            public const string ShowBoxes = "showBoxes";
            public const string StaticBox = "staticBox";
            public const string AnimBox = "animBox";
            public const string Empty = "empty";
            public const string Up = "up";
            public const string Corgi = "corgi";
            public const string NewPet = "newPet";
            public const string CorgiHappy = "corgiHappy";
            public const string Idle = "idle";
            public const string Happy = "happy";
            public const string Sku = "sku";
            public const string Coins = "coins";
            /// <summary>
            /// Box1 to Box8 match the state strings given to each PrizeBox in OnInitialize and the
            /// strings sent by the PickPrizeStates_BoxN methods.
            /// </summary>
            public const string Box1 = "box_1";
            public const string Box2 = "box_2";
            public const string Box3 = "box_3";
            public const string Box4 = "box_4";
            public const string Box5 = "box_5";
            public const string Box6 = "box_6";
            public const string Box7 = "box_7";
            public const string Box8 = "box_8";
        }
        
        /// <summary>
        /// One entry per box, built in OnInitialize; index 0 holds box number 1, so an array
        /// position is one less than the number a click reports. Null until OnInitialize runs.
        /// </summary>
        private PetPrizeCorgiNookGameUiControl.PrizeBox[] _prizeBoxes;
        
        /// <summary>
        /// Scene nodes resolved by id in InitializeComponents; they are null until then, so every
        /// method that touches them needs that step done first.
        /// </summary>
        protected ControlNode _nookScreenStates;
        protected ContainerNode _backgroundHolder;
        protected ContainerNode _ballsBalance;
        protected BitmapTextNode _ballsPerBox;
        protected ControlNode _prizeContainerStates;
        protected ControlNode _petStates;
        protected ControlNode _grandPrizeStates;
        protected ControlNode _pickPrizeStates;
        protected ContainerNode _timerText;
        protected ButtonNode _closeButton;
        protected ContainerNode _curtain;
        protected ControlNode _balanceAmountStates;
        /// <summary>
        /// The two rows returned by BenefitsHolderLine1 and BenefitsHolderLine2, both found under
        /// prizeContainerStates.
        /// </summary>
        protected LinearLayoutGroupNode _prizeContainer1;
        protected LinearLayoutGroupNode _prizeContainer2;
        protected ControlNode _gift8States;
        protected ButtonNode _box8Btn;
        protected ControlNode _gift6States;
        protected ButtonNode _box6Btn;
        protected ControlNode _gift7States;
        protected ButtonNode _box7Btn;
        protected ControlNode _gift5States;
        protected ButtonNode _box5Btn;
        protected ControlNode _gift1States;
        protected ButtonNode _box1Btn;
        protected ControlNode _gift2States;
        protected ButtonNode _box2Btn;
        protected ControlNode _gift3States;
        protected ButtonNode _box3Btn;
        protected ControlNode _gift4States;
        protected ButtonNode _box4Btn;
        protected ControlNode _corgi;
        protected ContainerNode _petHolder;
        protected ControlNode _corgiHappy;
        protected LinearLayoutGroupNode _grandPrizeHolder;
        protected BitmapTextNode _amountCoin;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _balanceAmount;
        
        /// <summary>
        /// These properties expose layout and container nodes so callers can place content into
        /// them; each returns whatever InitializeComponents found for that id.
        /// </summary>
        public LinearLayoutGroupNode BenefitsHolderLine1 {
            get {
                return _prizeContainer1;
            }
        }
        
        public LinearLayoutGroupNode BenefitsHolderLine2 {
            get {
                return _prizeContainer2;
            }
        }
        
        public LinearLayoutGroupNode GrandPrizeHolder {
            get {
                return _grandPrizeHolder;
            }
        }
        
        public ContainerNode CaveBackgroundHolder {
            get {
                return _backgroundHolder;
            }
        }
        
        public ContainerNode PetHolder {
            get {
                return _petHolder;
            }
        }
        
        protected override void OnInitialize() {
            base.OnInitialize();
            // Reads the button and gift fields set by InitializeComponents, so those nodes must be
            // resolved before this runs, and each PrizeBox subscribes to its button as it is
            // built. Every box shares _pickPrizeStates and reports its 1-based number, so pressing
            // box3Btn raises BoxClicked with 3.
            _prizeBoxes = new PetPrizeCorgiNookGameUiControl.PrizeBox[] {
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_1", _box1Btn, new Action<int>(this.OnBoxClicked), _gift1States, 1),
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_2", _box2Btn, new Action<int>(this.OnBoxClicked), _gift2States, 2),
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_3", _box3Btn, new Action<int>(this.OnBoxClicked), _gift3States, 3),
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_4", _box4Btn, new Action<int>(this.OnBoxClicked), _gift4States, 4),
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_5", _box5Btn, new Action<int>(this.OnBoxClicked), _gift5States, 5),
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_6", _box6Btn, new Action<int>(this.OnBoxClicked), _gift6States, 6),
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_7", _box7Btn, new Action<int>(this.OnBoxClicked), _gift7States, 7),
                    new PetPrizeCorgiNookGameUiControl.PrizeBox(_pickPrizeStates, "box_8", _box8Btn, new Action<int>(this.OnBoxClicked), _gift8States, 8)};
        }
        /// <summary>
        /// Raised with the clicked box's number, 1 to 8, as given to its PrizeBox.
        /// </summary>
        public event Action<Int32> BoxClicked;
        
        private void OnBoxClicked(int boxPositionClicked) {
            // With no subscribers the null-conditional call does nothing, so the click is dropped.
            BoxClicked?.Invoke(boxPositionClicked);
        }
        
        public PetPrizeCorgiNookGameUiControl(ContainerNode node) : 
                base(node) {
        }
        
        /// <summary>
        /// Handlers are added to and removed from the close button's own Clicked event, so they
        /// fire whenever the button does; _closeButton must already be resolved when anyone
        /// subscribes or unsubscribes.
        /// </summary>
        public event Action CloseButtonClicked {
            add {
                {
                    this._closeButton.Clicked += value;
                }
            }
            remove {
                {
                    this._closeButton.Clicked -= value;
                }
            }
        }
        
        public void ShowCorgiGame() {
            {
                this.NookScreenStates_Show();
            }
        }
        
        public void ShowArtifactoryPet() {
            {
                this.PetStates_NewPet();
            }
        }
        
        public void ShowBoxes() {
            this.PrizeContainerStates_ShowBoxes();
        }
        
        public void HideCorgiGame() {
            {
                this.NookScreenStates_Hide();
            }
        }
        
        /// <summary>
        /// Writes the cost with the default integer format, so no grouping or short notation is
        /// applied, unlike ShowCoin.
        /// </summary>
        public void SetPrizesBallsCost(long cost) {
            this._ballsPerBox.TextLineRenderer.Text = cost.ToString();
        }
        
        /// <summary>
        /// Parses the balance back from the displayed text with Convert.ToInt64, so it returns what
        /// SetBalanceAmount last wrote. Text that is not an integer throws a FormatException, and
        /// null text yields 0.
        /// </summary>
        public long GetBalanceAmount() {
            return Convert.ToInt64(this._balanceAmount.TextLineRenderer.Text);
        }
        
        public void SetBalanceAmount(long balance) {
            this._balanceAmount.TextLineRenderer.Text = balance.ToString();
        }
        
        /// <summary>
        /// Formats the amount with ToShortNotation and the "0.#" pattern, then switches the grand
        /// prize state machine to coins; the text is set before the state event is sent.
        /// </summary>
        public void ShowCoin(long amount) {
            this._amountCoin.TextLineRenderer.Text = amount.ToShortNotation("0.#");
            this.GrandPrizeStates_Coins();
        }
        
        /// <summary>
        /// position is a zero-based index into _prizeBoxes, so 0 animates box_1. An out-of-range
        /// position returns a completed task without animating; otherwise the task is the one from
        /// posting the box's state to the shared pick-prize state machine, with the token passed
        /// through.
        /// </summary>
        public async Task AnimateBox(int position, CancellationToken cancellationToken) {
            if (!IsValidBoxPosition(position)) {
                return;
            }
            await _prizeBoxes[position].StartAnimationPickPrize(cancellationToken);
        }
        
        /// <summary>
        /// Uses the same zero-based position as AnimateBox and ignores out-of-range values. Only
        /// the click handler is removed; the box's look is left as it is.
        /// </summary>
        public void DisableClickOnPrizeBox(int position) {
            if (!IsValidBoxPosition(position)) {
                return;
            }
            _prizeBoxes[position].DisableClickOnPrizeBox();
        }
        
        /// <summary>
        /// Accepts 0 to Length - 1, so with eight boxes the values 0 to 7 pass while 8 and -1 fail.
        /// Reads _prizeBoxes.Length, so it needs OnInitialize to have run.
        /// </summary>
        bool IsValidBoxPosition(int position) {
            if (position < 0 || position > _prizeBoxes.Length - 1) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hours come from TotalHours truncated to int, so days fold into hours: 1 day 2 h 3 min 4
        /// s shows 26:03:04, and 100 hours shows three digits. D2 pads a single digit with a
        /// leading zero, so 5 becomes 05.
        /// </summary>
        public void SetTimer(TimeSpan span) {
            this._hours.TextRenderer.Text = ((int)span.TotalHours).ToString("D2");
            this._minutes.TextRenderer.Text = span.Minutes.ToString("D2");
            this._seconds.TextRenderer.Text = span.Seconds.ToString("D2");
        }
        
        /// <summary>
        /// Zero-based like AnimateBox. HideGift sends the empty event to that box's gift states and
        /// also unhooks its click handler.
        /// </summary>
        public void HidePrize(int prizePositionToHide) {
            if (!IsValidBoxPosition(prizePositionToHide)) {
                return;
            }
            _prizeBoxes[prizePositionToHide].HideGift();
        }
        
        /// <summary>
        /// The boxes are disposed only on explicit disposal, which unhooks their button handlers.
        /// The local copy and the null check cover disposal before OnInitialize has built the
        /// array, and base.Dispose runs last in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                var prizeBoxes = _prizeBoxes;
                if (prizeBoxes != null) {
                    prizeBoxes.ForEach(x => {
                        x.Dispose();
                    });
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Each of the following methods sends one fixed event name to one node's state machine and
        /// returns; what the event does is defined in the scene.
        /// </summary>
        public void NookScreenStates_Hide() {
            this._nookScreenStates.StateMachine.SendEvent("hide");
        }
        
        public void NookScreenStates_Show() {
            this._nookScreenStates.StateMachine.SendEvent("show");
        }
        
        public void BalanceAmountStates_Static() {
            this._balanceAmountStates.StateMachine.SendEvent("static");
        }
        
        public void BalanceAmountStates_Anim() {
            this._balanceAmountStates.StateMachine.SendEvent("anim");
        }
        
        public void PrizeContainerStates_ShowBoxesNoPick() {
            this._prizeContainerStates.StateMachine.SendEvent("showBoxesNoPick");
        }
        
        public void PrizeContainerStates_ShowBenefits() {
            this._prizeContainerStates.StateMachine.SendEvent("showBenefits");
        }
        
        public void PrizeContainerStates_BoxShuffle() {
            this._prizeContainerStates.StateMachine.SendEvent("boxShuffle");
        }
        
        public void PrizeContainerStates_ShowBoxes() {
            this._prizeContainerStates.StateMachine.SendEvent("showBoxes");
        }
        
        /// <summary>
        /// The gift and box helpers follow the node order of the scene lookups: 8, 6, 7, 5, then 1
        /// to 4. Each GiftN node accepts staticBox, animBox and empty, and each BoxNBtn accepts up.
        /// </summary>
        public void Gift8States_StaticBox() {
            this._gift8States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift8States_AnimBox() {
            this._gift8States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift8States_Empty() {
            this._gift8States.StateMachine.SendEvent("empty");
        }
        
        public void Box8Btn_Up() {
            this._box8Btn.StateMachine.SendEvent("up");
        }
        
        public void Gift6States_StaticBox() {
            this._gift6States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift6States_AnimBox() {
            this._gift6States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift6States_Empty() {
            this._gift6States.StateMachine.SendEvent("empty");
        }
        
        public void Box6Btn_Up() {
            this._box6Btn.StateMachine.SendEvent("up");
        }
        
        public void Gift7States_StaticBox() {
            this._gift7States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift7States_AnimBox() {
            this._gift7States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift7States_Empty() {
            this._gift7States.StateMachine.SendEvent("empty");
        }
        
        public void Box7Btn_Up() {
            this._box7Btn.StateMachine.SendEvent("up");
        }
        
        public void Gift5States_StaticBox() {
            this._gift5States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift5States_AnimBox() {
            this._gift5States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift5States_Empty() {
            this._gift5States.StateMachine.SendEvent("empty");
        }
        
        public void Box5Btn_Up() {
            this._box5Btn.StateMachine.SendEvent("up");
        }
        
        public void Gift1States_StaticBox() {
            this._gift1States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift1States_AnimBox() {
            this._gift1States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift1States_Empty() {
            this._gift1States.StateMachine.SendEvent("empty");
        }
        
        public void Box1Btn_Up() {
            this._box1Btn.StateMachine.SendEvent("up");
        }
        
        public void Gift2States_StaticBox() {
            this._gift2States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift2States_AnimBox() {
            this._gift2States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift2States_Empty() {
            this._gift2States.StateMachine.SendEvent("empty");
        }
        
        public void Box2Btn_Up() {
            this._box2Btn.StateMachine.SendEvent("up");
        }
        
        public void Gift3States_StaticBox() {
            this._gift3States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift3States_AnimBox() {
            this._gift3States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift3States_Empty() {
            this._gift3States.StateMachine.SendEvent("empty");
        }
        
        public void Box3Btn_Up() {
            this._box3Btn.StateMachine.SendEvent("up");
        }
        
        public void Gift4States_StaticBox() {
            this._gift4States.StateMachine.SendEvent("staticBox");
        }
        
        public void Gift4States_AnimBox() {
            this._gift4States.StateMachine.SendEvent("animBox");
        }
        
        public void Gift4States_Empty() {
            this._gift4States.StateMachine.SendEvent("empty");
        }
        
        public void Box4Btn_Up() {
            this._box4Btn.StateMachine.SendEvent("up");
        }
        
        public void PetStates_Empty() {
            this._petStates.StateMachine.SendEvent("empty");
        }
        
        public void PetStates_Corgi() {
            this._petStates.StateMachine.SendEvent("corgi");
        }
        
        public void PetStates_NewPet() {
            this._petStates.StateMachine.SendEvent("newPet");
        }
        
        public void PetStates_CorgiHappy() {
            this._petStates.StateMachine.SendEvent("corgiHappy");
        }
        
        public void Corgi_Idle() {
            this._corgi.StateMachine.SendEvent("idle");
        }
        
        public void Corgi_Happy() {
            this._corgi.StateMachine.SendEvent("happy");
        }
        
        public void GrandPrizeStates_Sku() {
            this._grandPrizeStates.StateMachine.SendEvent("sku");
        }
        
        public void GrandPrizeStates_Coins() {
            this._grandPrizeStates.StateMachine.SendEvent("coins");
        }
        
        /// <summary>
        /// Unlike PrizeBox.StartAnimationPickPrize, these helpers send the pick-prize events
        /// synchronously and return nothing to await.
        /// </summary>
        public void PickPrizeStates_Empty() {
            this._pickPrizeStates.StateMachine.SendEvent("empty");
        }
        
        public void PickPrizeStates_Box1() {
            this._pickPrizeStates.StateMachine.SendEvent("box_1");
        }
        
        public void PickPrizeStates_Box2() {
            this._pickPrizeStates.StateMachine.SendEvent("box_2");
        }
        
        public void PickPrizeStates_Box3() {
            this._pickPrizeStates.StateMachine.SendEvent("box_3");
        }
        
        public void PickPrizeStates_Box4() {
            this._pickPrizeStates.StateMachine.SendEvent("box_4");
        }
        
        public void PickPrizeStates_Box5() {
            this._pickPrizeStates.StateMachine.SendEvent("box_5");
        }
        
        public void PickPrizeStates_Box6() {
            this._pickPrizeStates.StateMachine.SendEvent("box_6");
        }
        
        public void PickPrizeStates_Box7() {
            this._pickPrizeStates.StateMachine.SendEvent("box_7");
        }
        
        public void PickPrizeStates_Box8() {
            this._pickPrizeStates.StateMachine.SendEvent("box_8");
        }
        
        public void CloseButton_Up() {
            this._closeButton.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// Each lookup searches under a node found earlier, so the order matters: nookScreenStates
        /// comes first, then its children, then the nodes nested in those, such as ballsBalance,
        /// then balanceAmountStates, then balanceAmount. base.InitializeComponents runs after all
        /// fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            this._nookScreenStates = this._sceneObject.FindById<ControlNode>("nookScreenStates");
            this._backgroundHolder = this._nookScreenStates.FindById<ContainerNode>("backgroundHolder");
            this._ballsBalance = this._nookScreenStates.FindById<ContainerNode>("ballsBalance");
            this._ballsPerBox = this._nookScreenStates.FindById<BitmapTextNode>("ballsPerBox");
            this._prizeContainerStates = this._nookScreenStates.FindById<ControlNode>("prizeContainerStates");
            this._petStates = this._nookScreenStates.FindById<ControlNode>("petStates");
            this._grandPrizeStates = this._nookScreenStates.FindById<ControlNode>("grandPrizeStates");
            this._pickPrizeStates = this._nookScreenStates.FindById<ControlNode>("pickPrizeStates");
            this._timerText = this._nookScreenStates.FindById<ContainerNode>("timerText");
            this._closeButton = this._nookScreenStates.FindById<ButtonNode>("closeButton");
            this._curtain = this._nookScreenStates.FindById<ContainerNode>("curtain");
            this._balanceAmountStates = this._ballsBalance.FindById<ControlNode>("balanceAmountStates");
            this._prizeContainer1 = this._prizeContainerStates.FindById<LinearLayoutGroupNode>("prizeContainer1");
            this._prizeContainer2 = this._prizeContainerStates.FindById<LinearLayoutGroupNode>("prizeContainer2");
            this._gift8States = this._prizeContainerStates.FindById<ControlNode>("gift8States");
            this._box8Btn = this._prizeContainerStates.FindById<ButtonNode>("box8Btn");
            this._gift6States = this._prizeContainerStates.FindById<ControlNode>("gift6States");
            this._box6Btn = this._prizeContainerStates.FindById<ButtonNode>("box6Btn");
            this._gift7States = this._prizeContainerStates.FindById<ControlNode>("gift7States");
            this._box7Btn = this._prizeContainerStates.FindById<ButtonNode>("box7Btn");
            this._gift5States = this._prizeContainerStates.FindById<ControlNode>("gift5States");
            this._box5Btn = this._prizeContainerStates.FindById<ButtonNode>("box5Btn");
            this._gift1States = this._prizeContainerStates.FindById<ControlNode>("gift1States");
            this._box1Btn = this._prizeContainerStates.FindById<ButtonNode>("box1Btn");
            this._gift2States = this._prizeContainerStates.FindById<ControlNode>("gift2States");
            this._box2Btn = this._prizeContainerStates.FindById<ButtonNode>("box2Btn");
            this._gift3States = this._prizeContainerStates.FindById<ControlNode>("gift3States");
            this._box3Btn = this._prizeContainerStates.FindById<ButtonNode>("box3Btn");
            this._gift4States = this._prizeContainerStates.FindById<ControlNode>("gift4States");
            this._box4Btn = this._prizeContainerStates.FindById<ButtonNode>("box4Btn");
            this._corgi = this._petStates.FindById<ControlNode>("corgi");
            this._petHolder = this._petStates.FindById<ContainerNode>("petHolder");
            this._corgiHappy = this._petStates.FindById<ControlNode>("corgiHappy");
            this._grandPrizeHolder = this._grandPrizeStates.FindById<LinearLayoutGroupNode>("grandPrizeHolder");
            this._amountCoin = this._grandPrizeStates.FindById<BitmapTextNode>("amountCoin");
            // timerText must already be found, since hours, minutes and seconds are looked up only
            // under it.
            this._seconds = this._timerText.FindById<BitmapTextNode>("seconds");
            this._minutes = this._timerText.FindById<BitmapTextNode>("minutes");
            this._hours = this._timerText.FindById<BitmapTextNode>("hours");
            this._balanceAmount = this._balanceAmountStates.FindById<BitmapTextNode>("balanceAmount");
            base.InitializeComponents();
        }
    }
}
