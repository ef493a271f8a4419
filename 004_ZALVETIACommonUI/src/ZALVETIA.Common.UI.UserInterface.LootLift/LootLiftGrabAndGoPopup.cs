/*
 * Drives the lift's grab-and-go rewards popup. It has an areyousure container with out and
 * keep-rising buttons, and a reward container with a collect button, two pages of reward slots
 * paged by left and right arrows, page bullets and a flying-coins holder. Button clicks reach
 * callers through events that pass subscriptions straight to the buttons. Each visual change is a
 * named event sent to the popup, placeholder or bullet state machine, or to a button's own state
 * machine. The lookups in InitializeComponents must finish before any subscription, property read
 * or state call, since all of these use the looked-up fields.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    [SceneResource("LootLift/GrabAndGoPopup/popup.object")]
    public class LootLiftGrabAndGoPopup : PopupV3Layout<Unit>, ILootLiftRewardsPopup
    {
        /// <summary>
        /// Event names shared across several state machines: the first six go to popupStates, Up to
        /// the buttons, Static, Right and Left to the placeholder slide, Dis to the arrow buttons,
        /// and the last three to the bullets.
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
        }

        /// <summary>
        /// Add and remove go directly to the button's Clicked event, with no backing field in the
        /// popup, so a handler stays attached to the button until it is removed.
        /// </summary>
        public event Action ImOutButtonClicked
        {
            add => _outBtn.Clicked += value;
            remove => _outBtn.Clicked -= value;
        }

        public event Action KeepRisingClicked
        {
            add => _keepRisingBtn.Clicked += value;
            remove => _keepRisingBtn.Clicked -= value;
        }

        public event Action CollectClicked
        {
            add => _collectBtn.Clicked += value;
            remove => _collectBtn.Clicked -= value;
        }

        public event Action RightArrowClicked
        {
            add => _rightBtn.Clicked += value;
            remove => _rightBtn.Clicked -= value;
        }

        public event Action LeftArrowClicked
        {
            add => _leftBtn.Clicked += value;
            remove => _leftBtn.Clicked -= value;
        }

        /// <summary>
        /// Each screen has one one-reward placeholder and two line holders: skuPlaceholder1 and 2
        /// hold the first screen's two lines, and 3 and 4 the second screen's.
        /// </summary>
        public LinearLayoutGroupNode FirstScreenOneRewardPlaceholder => _oneSkuPlaceholder;

        public LinearLayoutGroupNode SecondScreenOneRewardPlaceholder => _oneSkuPlaceholder2;

        public LinearLayoutGroupNode FirstScreenFirstLineSkuHolders => _skuPlaceholder1;

        public LinearLayoutGroupNode FirstScreenSecondLineSkuHolders => _skuPlaceholder2;

        public LinearLayoutGroupNode SecondScreenFirstLineSkuHolders => _skuPlaceholder3;

        public LinearLayoutGroupNode SecondScreenSecondLineSkuHolders => _skuPlaceholder4;

        public ControlNode CoinsAnimationHolder => _flyingCoinsHolder;

        protected ControlNode _popupStates; // control

        protected ContainerNode _areyousure; // container
        protected ContainerNode _grabgo_popup_anim; // container

        protected ControlNode _flyingCoinsHolder; // control

        protected ButtonNode _outBtn; // button
        protected ButtonNode _keepRisingBtn; // button

        protected ButtonNode _collectBtn; // button

        protected ControlNode _placeholderAnimStates; // control
        protected ButtonNode _leftBtn; // button
        protected ButtonNode _rightBtn; // button

        protected ControlNode _bulletStates; // control

        protected LinearLayoutGroupNode _oneSkuPlaceholder; // linearLayoutGroup
        protected LinearLayoutGroupNode _oneSkuPlaceholder2; // linearLayoutGroup

        protected LinearLayoutGroupNode _skuPlaceholder1; // linearLayoutGroup
        protected LinearLayoutGroupNode _skuPlaceholder2; // linearLayoutGroup
        protected LinearLayoutGroupNode _skuPlaceholder3; // linearLayoutGroup
        protected LinearLayoutGroupNode _skuPlaceholder4; // linearLayoutGroup

        public LootLiftGrabAndGoPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Sends Intro2 to the popup state machine. FirstScreenOutro sends the first screen's Outro
        /// as a separate call, so the caller sets the order of the two.
        /// </summary>
        public void SecondScreenIntro()
        {
            PopupStates_Intro2();
        }

        public void FirstScreenOutro()
        {
            PopupStates_Outro();
        }

        /// <summary>
        /// Only the Disabled flag changes; no state event is sent to the collect button here.
        /// </summary>
        public void DisableCollectButton()
        {
            _collectBtn.Disabled = true;
        }

        /// <summary>
        /// Slides the reward slots to the right-hand page and marks the second bullet, so slot
        /// position and bullet stay in step; RewardLeftState does the same for page one.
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
        /// Flips the current Disabled value instead of setting it, so two calls bring back the
        /// starting value. The visual "dis" event is sent only by LeftBtn_Dis and is not touched
        /// here.
        /// </summary>
        public void ToggleLeftArrowButtonState()
        {
            _leftBtn.Disabled = !_leftBtn.Disabled;
        }

        public void ToggleRightArrowButtonState()
        {
            _rightBtn.Disabled = !_rightBtn.Disabled;
        }

        /// <summary>
        /// Sets the flag outright, unlike the toggles, so the result is known whatever toggles came
        /// before.
        /// </summary>
        public void EnableLeftArrow()
        {
            _leftBtn.Disabled = false;
        }

        public void EnableRightArrow()
        {
            _rightBtn.Disabled = false;
        }

        /// <summary>
        /// Selects the page-one bullet state; no separate event exists for showing two bullets.
        /// </summary>
        public void ShowTwoBullets()
        {
            BulletStates_PageOne();
        }

        public override bool OnNavigateBack()
        {
            // Every back navigation returns false, whatever state the popup is in.
            return false;
        }

        public void PopupStates_Empty2()
        {
            _popupStates.StateMachine.SendEvent(States.Empty2);
        }

        public void PopupStates_Intro2()
        {
            _popupStates.StateMachine.SendEvent(States.Intro2);
        }

        public void PopupStates_Outro2()
        {
            _popupStates.StateMachine.SendEvent(States.Outro2);
        }

        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent(States.Intro);
        }

        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent(States.Outro);
        }

        public void PopupStates_Empty()
        {
            _popupStates.StateMachine.SendEvent(States.Empty);
        }

        public void OutBtn_Up()
        {
            _outBtn.StateMachine.SendEvent(States.Up);
        }

        public void KeepRisingBtn_Up()
        {
            _keepRisingBtn.StateMachine.SendEvent(States.Up);
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }

        public void PlaceholderAnimStates_Static()
        {
            _placeholderAnimStates.StateMachine.SendEvent(States.Static);
        }

        public void PlaceholderAnimStates_Right()
        {
            _placeholderAnimStates.StateMachine.SendEvent(States.Right);
        }

        public void PlaceholderAnimStates_Left()
        {
            _placeholderAnimStates.StateMachine.SendEvent(States.Left);
        }

        public void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent(States.Up);
        }

        public void LeftBtn_Dis()
        {
            _leftBtn.StateMachine.SendEvent(States.Dis);
        }

        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent(States.Up);
        }

        public void RightBtn_Dis()
        {
            _rightBtn.StateMachine.SendEvent(States.Dis);
        }

        public void BulletStates_NoBullet()
        {
            _bulletStates.StateMachine.SendEvent(States.NoBullet);
        }

        public void BulletStates_PageOne()
        {
            _bulletStates.StateMachine.SendEvent(States.PageOne);
        }

        public void BulletStates_PageTwo()
        {
            _bulletStates.StateMachine.SendEvent(States.PageTwo);
        }

        protected override void InitializeComponents()
        {
            // Lookups run from parent to child: first popupStates, then its areyousure and
            // grabgo_popup_anim containers, then the buttons and controls inside those, and last
            // the placeholders inside placeholderAnimStates. A different order would search inside
            // a field that is still null.
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _areyousure = _popupStates.FindById<ContainerNode>("areyousure");
            _grabgo_popup_anim = _popupStates.FindById<ContainerNode>("grabgo_popup_anim");
            _flyingCoinsHolder = _popupStates.FindById<ControlNode>("flyingCoinsHolder");
            _outBtn = _areyousure.FindById<ButtonNode>("outBtn");
            _keepRisingBtn = _areyousure.FindById<ButtonNode>("keepRisingBtn");
            _collectBtn = _grabgo_popup_anim.FindById<ButtonNode>("collectBtn");
            _placeholderAnimStates = _grabgo_popup_anim.FindById<ControlNode>("placeholderAnimStates");
            _leftBtn = _grabgo_popup_anim.FindById<ButtonNode>("leftBtn");
            _rightBtn = _grabgo_popup_anim.FindById<ButtonNode>("rightBtn");
            _bulletStates = _grabgo_popup_anim.FindById<ControlNode>("bulletStates");
            _oneSkuPlaceholder = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("oneSkuPlaceholder");
            _oneSkuPlaceholder2 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("oneSkuPlaceholder2");
            _skuPlaceholder1 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder1");
            _skuPlaceholder2 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder2");
            _skuPlaceholder3 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder3");
            _skuPlaceholder4 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder4");
            // All fields are assigned before the base class initialization runs.
            base.InitializeComponents();
        }
    }
}
