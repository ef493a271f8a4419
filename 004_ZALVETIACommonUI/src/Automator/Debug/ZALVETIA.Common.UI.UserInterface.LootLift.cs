/*
 * Wraps four loot lift scene objects as UI controls: a pick-again popup, a rewards popup, and two
 * sku item cells. Each InitializeComponents looks up nodes by id in the loaded scene object before
 * calling the base. The popups forward their public click events straight to button nodes, write
 * prices and gem totals as plain text, and switch buttons on or off. They also drive named state
 * machines by sending event strings. Subscribing to an event before InitializeComponents has run
 * dereferences a null button field.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    /// <summary>
    /// Popup with three buttons (open, no-need, add) plus a gem total and an entrance price label.
    /// </summary>
    [SceneResource("LootLift/PickAgainPopup/popup.object")]
    public class LootLiftPickAgainPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// These constants match the literals sent by the methods below, but those methods do not
        /// read the constants. Renaming a constant therefore leaves the sent event unchanged.
        /// </summary>
        public static class States
        {
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Dis = "dis";
        }

        protected ControlNode _popupStates;

        protected ButtonNode _openBtn;

        protected ButtonNode _noNeedBtn;

        protected ButtonNode _addBtn;

        protected BitmapTextNode _totalDiamonds;

        protected BitmapTextNode _priceDiamonds;

        /// <summary>
        /// The add and remove accessors attach directly to the button's Clicked event, so the popup
        /// itself keeps no subscriber list.
        /// </summary>
        public event Action BuyGemsButtonClicked
        {
            add { _addBtn.Clicked += value; }
            remove { _addBtn.Clicked -= value; }
        }

        public event Action EnterNowButtonClicked
        {
            add { _openBtn.Clicked += value; }
            remove { _openBtn.Clicked -= value; }
        }

        public event Action CloseButtonClicked
        {
            add { _noNeedBtn.Clicked += value; }
            remove { _noNeedBtn.Clicked -= value; }
        }

        public LootLiftPickAgainPopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// long.ToString uses the general format with no digit grouping; for example, 1500 is shown
        /// as "1500" and -5 as "-5".
        /// </summary>
        public void SetEntranceCost(long price)
        {
            _priceDiamonds.TextRenderer.Text = price.ToString();
        }

        public void SetGemsAmount(long gems)
        {
            _totalDiamonds.TextRenderer.Text = gems.ToString();
        }

        /// <summary>
        /// Touches only the three buttons found in InitializeComponents.
        /// </summary>
        public void EnableAllButtons()
        {
            _addBtn.Disabled = false;
            _openBtn.Disabled = false;
            _noNeedBtn.Disabled = false;
        }

        public void DisableAllButtons()
        {
            _addBtn.Disabled = true;
            _openBtn.Disabled = true;
            _noNeedBtn.Disabled = true;
        }

        public override bool OnNavigateBack()
        {
            return false;
        }

        /// <summary>
        /// The order of lookups matters. _popupStates must be found first because the buttons and
        /// the total are searched beneath it. The price label is searched beneath _openBtn, so the
        /// open button must be assigned before it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _openBtn = _popupStates.FindById<ButtonNode>("openBtn");
            _noNeedBtn = _popupStates.FindById<ButtonNode>("noNeedBtn");
            _addBtn = _popupStates.FindById<ButtonNode>("addBtn");
            _totalDiamonds = _popupStates.FindById<BitmapTextNode>("totalDiamonds");
            _priceDiamonds = _openBtn.FindById<BitmapTextNode>("priceDiamonds");

            base.InitializeComponents();
        }

        /// <summary>
        /// SendEvent returns nothing here, so callers cannot wait for the transition. The rewards
        /// popup's async methods post events and return a Task instead.
        /// </summary>
        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent("intro");
        }

        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent("outro");
        }

        public void OpenBtn_Up()
        {
            _openBtn.StateMachine.SendEvent("up");
        }

        public void NoNeedBtn_Up()
        {
            _noNeedBtn.StateMachine.SendEvent("up");
        }

        public void AddBtn_Up()
        {
            _addBtn.StateMachine.SendEvent("up");
        }

        public void AddBtn_Dis()
        {
            _addBtn.StateMachine.SendEvent("dis");
        }
    }

    /// <summary>
    /// Rewards popup with two screens. The first screen has save and lose buttons, an add button
    /// and a gem total. The second has give-it-up and sure buttons, a second add button and a
    /// second gem total. Left and right arrows page between reward placeholders, and a bullet state
    /// machine marks the current page.
    /// </summary>
    [SceneResource("LootLift/RewardsPopup/popup.object")]
    public class LootLiftSaveMePopup : PopupV3Layout<Unit>, ILootLiftRewardsPopup, IOddsHolderUiControl
    {
        /// <summary>
        /// Event names grouped by the state machine that receives them: the popup, the buttons,
        /// placeholderAnimStates, bulletStates and sureSound. The methods below send literals
        /// rather than reading these constants.
        /// </summary>
        public static class States
        {
            public const string Empty2 = "empty2";
            public const string Intro2 = "intro2";
            public const string Outro2 = "outro2";

            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Empty = "empty";

            public const string Up = "up";

            public const string Static = "static";
            public const string Right = "right";
            public const string Left = "left";

            public const string Dis = "dis";

            public const string NoBullet = "noBullet";
            public const string PageOne = "pageOne";
            public const string PageTwo = "pageTwo";

            public const string SoundOff = "soundOff";
            public const string SoundOn = "soundOn";
        }

        protected ControlNode _popupStates;

        protected ButtonNode _saveBtn;

        protected ButtonNode _loseBtn;

        protected ControlNode _placeholderAnimStates;

        protected ButtonNode _leftBtn;

        protected ButtonNode _rightBtn;

        protected ButtonNode _addBtn;

        protected BitmapTextNode _totalDiamonds;

        protected ContainerNode _oddsDisclosureHolder;

        protected ControlNode _bulletStates;

        protected ButtonNode _giveItUpBtn;

        protected ButtonNode _sureBtn;

        protected ButtonNode _addBtn2;

        protected BitmapTextNode _totalDiamonds2;

        protected ControlNode _sureSound;

        protected LinearLayoutGroupNode _oneSkuPlaceholder;

        protected LinearLayoutGroupNode _oneSkuPlaceholder2;

        protected LinearLayoutGroupNode _skuPlaceholder1;

        protected LinearLayoutGroupNode _skuPlaceholder2;

        protected LinearLayoutGroupNode _skuPlaceholder3;

        protected LinearLayoutGroupNode _skuPlaceholder4;

        /// <summary>
        /// Both price labels use the id "priceDiamonds". They are told apart only by their parent
        /// button (_saveBtn or _sureBtn).
        /// </summary>
        protected BitmapTextNode _saveBtnpriceDiamonds;

        protected BitmapTextNode _sureBtnpriceDiamonds;

        public event Action GiveItUpButtonClicked
        {
            add { _giveItUpBtn.Clicked += value; }
            remove { _giveItUpBtn.Clicked -= value; }
        }

        public event Action KeepGoingButtonClicked
        {
            add { _sureBtn.Clicked += value; }
            remove { _sureBtn.Clicked -= value; }
        }

        public event Action SaveRewardsButtonClicked
        {
            add { _saveBtn.Clicked += value; }
            remove { _saveBtn.Clicked -= value; }
        }

        public event Action LoseOutButtonClicked
        {
            add { _loseBtn.Clicked += value; }
            remove { _loseBtn.Clicked -= value; }
        }

        public event Action BuyGemsButtonClicked
        {
            add { _addBtn.Clicked += value; }
            remove { _addBtn.Clicked -= value; }
        }

        public event Action BuyGemsButtonTwoClicked
        {
            add { _addBtn2.Clicked += value; }
            remove { _addBtn2.Clicked -= value; }
        }

        public event Action RightArrowClicked
        {
            add { _rightBtn.Clicked += value; }
            remove { _rightBtn.Clicked -= value; }
        }

        public event Action LeftArrowClicked
        {
            add { _leftBtn.Clicked += value; }
            remove { _leftBtn.Clicked -= value; }
        }

        /// <summary>
        /// These placeholders are exposed so other code can fill them. All of them are looked up
        /// under _placeholderAnimStates, so they move with that node's left and right animations.
        /// </summary>
        public LinearLayoutGroupNode FirstScreenOneRewardPlaceholder
        {
            get { return _oneSkuPlaceholder; }
        }

        public LinearLayoutGroupNode SecondScreenOneRewardPlaceholder
        {
            get { return _oneSkuPlaceholder2; }
        }

        public LinearLayoutGroupNode FirstScreenFirstLineSkuHolders
        {
            get { return _skuPlaceholder1; }
        }

        public LinearLayoutGroupNode FirstScreenSecondLineSkuHolders
        {
            get { return _skuPlaceholder2; }
        }

        public LinearLayoutGroupNode SecondScreenFirstLineSkuHolders
        {
            get { return _skuPlaceholder3; }
        }

        public LinearLayoutGroupNode SecondScreenSecondLineSkuHolders
        {
            get { return _skuPlaceholder4; }
        }

        public ContainerNode OddsDisclosureHolder
        {
            get { return _oddsDisclosureHolder; }
        }

        public LootLiftSaveMePopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Posts "intro2" to the popup state machine and passes the cancellation token through. It
        /// returns the Task from PostStateMachineEventAsync so the caller can await the transition.
        /// </summary>
        public Task SecondScreenIntroAsync(CancellationToken cancellationToken)
        {
            return _popupStates.PostStateMachineEventAsync("intro2", cancellationToken);
        }

        /// <summary>
        /// Sends "outro", the same event PopupStates_Outro sends, but through the awaitable path.
        /// </summary>
        public Task FirstScreenOutroAsync(CancellationToken cancellationToken)
        {
            return _popupStates.PostStateMachineEventAsync("outro", cancellationToken);
        }

        /// <summary>
        /// Sends the placeholder slide and the bullet page as a pair so the two stay in step. Right
        /// goes with page two here, and left goes with page one in RewardLeftState.
        /// </summary>
        public void RewardRightState()
        {
            PlaceholderAnimStates_Right();
            BulletStates_PageTwo();
        }

        public void RewardLeftState()
        {
            PlaceholderAnimStates_Left();
            BulletStates_PageOne();
        }

        /// <summary>
        /// Flips the current value, so two calls restore the starting state. EnableLeftArrow and
        /// EnableRightArrow instead always set Disabled to false, whatever it was before.
        /// </summary>
        public void ToggleLeftArrowButtonState()
        {
            _leftBtn.Disabled = !_leftBtn.Disabled;
        }

        public void ToggleRightArrowButtonState()
        {
            _rightBtn.Disabled = !_rightBtn.Disabled;
        }

        public void EnableLeftArrow()
        {
            _leftBtn.Disabled = false;
        }

        public void EnableRightArrow()
        {
            _rightBtn.Disabled = false;
        }

        /// <summary>
        /// Sends the same "pageOne" event as BulletStates_PageOne.
        /// </summary>
        public void ShowTwoBullets()
        {
            BulletStates_PageOne();
        }

        /// <summary>
        /// One price is written to both screens' labels, so the save and sure buttons always show
        /// the same cost.
        /// </summary>
        public void SetSaveMePrice(long price)
        {
            _saveBtnpriceDiamonds.TextRenderer.Text = price.ToString();
            _sureBtnpriceDiamonds.TextRenderer.Text = price.ToString();
        }

        /// <summary>
        /// Writes the same total to the first-screen and second-screen counters.
        /// </summary>
        public void SetGemsAmount(long gems)
        {
            _totalDiamonds.TextRenderer.Text = gems.ToString();
            _totalDiamonds2.TextRenderer.Text = gems.ToString();
        }

        /// <summary>
        /// Covers six buttons. The left and right arrows are left out and are handled by the toggle
        /// and enable arrow methods.
        /// </summary>
        public void EnableAllButtons()
        {
            _addBtn.Disabled = false;
            _addBtn2.Disabled = false;
            _saveBtn.Disabled = false;
            _sureBtn.Disabled = false;
            _giveItUpBtn.Disabled = false;
            _loseBtn.Disabled = false;
        }

        public void DisableAllButtons()
        {
            _addBtn.Disabled = true;
            _addBtn2.Disabled = true;
            _saveBtn.Disabled = true;
            _sureBtn.Disabled = true;
            _giveItUpBtn.Disabled = true;
            _loseBtn.Disabled = true;
        }

        public override bool OnNavigateBack()
        {
            return false;
        }

        /// <summary>
        /// The order of lookups matters. _popupStates comes first and is the parent of most nodes.
        /// _placeholderAnimStates must precede the six sku placeholders searched beneath it.
        /// _saveBtn and _sureBtn must precede their price labels. The odds holder id begins with a
        /// capital letter, unlike the other ids.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _saveBtn = _popupStates.FindById<ButtonNode>("saveBtn");
            _loseBtn = _popupStates.FindById<ButtonNode>("loseBtn");
            _placeholderAnimStates = _popupStates.FindById<ControlNode>("placeholderAnimStates");
            _leftBtn = _popupStates.FindById<ButtonNode>("leftBtn");
            _rightBtn = _popupStates.FindById<ButtonNode>("rightBtn");
            _addBtn = _popupStates.FindById<ButtonNode>("addBtn");
            _totalDiamonds = _popupStates.FindById<BitmapTextNode>("totalDiamonds");
            _oddsDisclosureHolder = _popupStates.FindById<ContainerNode>("OddsDisclosureHolder");
            _bulletStates = _popupStates.FindById<ControlNode>("bulletStates");
            _giveItUpBtn = _popupStates.FindById<ButtonNode>("giveItUpBtn");
            _sureBtn = _popupStates.FindById<ButtonNode>("sureBtn");
            _addBtn2 = _popupStates.FindById<ButtonNode>("addBtn2");
            _totalDiamonds2 = _popupStates.FindById<BitmapTextNode>("totalDiamonds2");
            _sureSound = _popupStates.FindById<ControlNode>("sureSound");
            _oneSkuPlaceholder = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("oneSkuPlaceholder");
            _oneSkuPlaceholder2 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("oneSkuPlaceholder2");
            _skuPlaceholder1 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder1");
            _skuPlaceholder2 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder2");
            _skuPlaceholder3 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder3");
            _skuPlaceholder4 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder4");
            _saveBtnpriceDiamonds = _saveBtn.FindById<BitmapTextNode>("priceDiamonds");
            _sureBtnpriceDiamonds = _sureBtn.FindById<BitmapTextNode>("priceDiamonds");

            base.InitializeComponents();
        }

        /// <summary>
        /// The following methods each send one fixed event to one node's state machine, with no
        /// checks on the current state.
        /// </summary>
        public void PopupStates_Empty2()
        {
            _popupStates.StateMachine.SendEvent("empty2");
        }

        public void PopupStates_Intro2()
        {
            _popupStates.StateMachine.SendEvent("intro2");
        }

        public void PopupStates_Outro2()
        {
            _popupStates.StateMachine.SendEvent("outro2");
        }

        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent("intro");
        }

        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent("outro");
        }

        public void PopupStates_Empty()
        {
            _popupStates.StateMachine.SendEvent("empty");
        }

        public void SaveBtn_Up()
        {
            _saveBtn.StateMachine.SendEvent("up");
        }

        public void LoseBtn_Up()
        {
            _loseBtn.StateMachine.SendEvent("up");
        }

        public void PlaceholderAnimStates_Static()
        {
            _placeholderAnimStates.StateMachine.SendEvent("static");
        }

        public void PlaceholderAnimStates_Right()
        {
            _placeholderAnimStates.StateMachine.SendEvent("right");
        }

        public void PlaceholderAnimStates_Left()
        {
            _placeholderAnimStates.StateMachine.SendEvent("left");
        }

        public void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// "empty" is sent to the arrow buttons as well as to the popup state machine.
        /// </summary>
        public void LeftBtn_Empty()
        {
            _leftBtn.StateMachine.SendEvent("empty");
        }

        public void LeftBtn_Dis()
        {
            _leftBtn.StateMachine.SendEvent("dis");
        }

        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent("up");
        }

        public void RightBtn_Empty()
        {
            _rightBtn.StateMachine.SendEvent("empty");
        }

        public void RightBtn_Dis()
        {
            _rightBtn.StateMachine.SendEvent("dis");
        }

        public void AddBtn_Up()
        {
            _addBtn.StateMachine.SendEvent("up");
        }

        public void AddBtn_Dis()
        {
            _addBtn.StateMachine.SendEvent("dis");
        }

        public void BulletStates_NoBullet()
        {
            _bulletStates.StateMachine.SendEvent("noBullet");
        }

        public void BulletStates_PageOne()
        {
            _bulletStates.StateMachine.SendEvent("pageOne");
        }

        public void BulletStates_PageTwo()
        {
            _bulletStates.StateMachine.SendEvent("pageTwo");
        }

        public void GiveItUpBtn_Up()
        {
            _giveItUpBtn.StateMachine.SendEvent("up");
        }

        public void SureBtn_Up()
        {
            _sureBtn.StateMachine.SendEvent("up");
        }

        public void AddBtn2_Up()
        {
            _addBtn2.StateMachine.SendEvent("up");
        }

        public void AddBtn2_Dis()
        {
            _addBtn2.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// Targets the sureSound node, which is found in InitializeComponents but has no other
        /// accessor.
        /// </summary>
        public void SureSound_SoundOff()
        {
            _sureSound.StateMachine.SendEvent("soundOff");
        }

        public void SureSound_SoundOn()
        {
            _sureSound.StateMachine.SendEvent("soundOn");
        }
    }

    /// <summary>
    /// Cell from the LootLiftLootBank scene that exposes its "skuPlaceholder" node. The node is
    /// assigned in InitializeComponents, so Placeholder is null before that.
    /// </summary>
    [SceneResource("LootLift/LootLiftLootBank/skuItem.object")]
    [NotUniquePerMoment(15)]
    public class LootLiftSkuItemUiControl : LayoutElementUiControl
    {
        protected ControlNode _skuPlaceholder;

        public ControlNode Placeholder
        {
            get { return _skuPlaceholder; }
        }

        public LootLiftSkuItemUiControl(BoundsLayoutElementNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _skuPlaceholder = _sceneObject.FindById<ControlNode>("skuPlaceholder");

            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Cell from the GrabAndGoPopup scene with the same shape as LootLiftSkuItemUiControl. Its
    /// accessor is spelled PlaceHolder.
    /// </summary>
    [SceneResource("LootLift/GrabAndGoPopup/skuItem.object")]
    public class LootLiftSkuUiControl : LayoutElementUiControl
    {
        protected ControlNode _skuPlaceholder;

        public ControlNode PlaceHolder
        {
            get { return _skuPlaceholder; }
        }

        public LootLiftSkuUiControl(BoundsLayoutElementNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Assigns the placeholder before calling the base, following the same order as the other
        /// controls.
        /// </summary>
        protected override void InitializeComponents()
        {
            _skuPlaceholder = _sceneObject.FindById<ControlNode>("skuPlaceholder");

            base.InitializeComponents();
        }
    }
}
