using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    using System;

    using Slots.Common.Scene.Resources;

    /// <summary>
    /// Auto generated object model class for LootLiftFinalFloorPopup popup.
    /// </summary>
    [SceneResource("LootLift/FinalFloorPopup/popup.object")]
    public class LootLiftFinalFloorPopup : PopupV3Layout<Unit>, ILootLiftRewardsPopup
    {
        /// <summary>State name constants for the LootLiftFinalFloorPopup popup.</summary>
        public static class States
        {
            /// <summary>Name for the intro state.</summary>
            public const string Intro = "intro";
            /// <summary>Name for the outro state.</summary>
            public const string Outro = "outro";
            /// <summary>Name for the up state.</summary>
            public const string Up = "up";
            /// <summary>Name for the static state.</summary>
            public const string Static = "static";
            /// <summary>Name for the right state.</summary>
            public const string Right = "right";
            /// <summary>Name for the left state.</summary>
            public const string Left = "left";
            /// <summary>Name for the empty state.</summary>
            public const string Empty = "empty";
            /// <summary>Name for the disabled state.</summary>
            public const string Dis = "dis";
            /// <summary>Name for the no bullet state.</summary>
            public const string NoBullet = "noBullet";
            /// <summary>Name for the page one state.</summary>
            public const string PageOne = "pageOne";
            /// <summary>Name for the page two state.</summary>
            public const string PageTwo = "pageTwo";
        }

        /// <summary>The States controller node.</summary>
        protected ControlNode _popupStates;

        /// <summary>Node for collect button.</summary>
        protected ButtonNode _collectBtn;

        /// <summary>Controller for showing skus animation state.</summary>
        protected ControlNode _placeholderAnimStates;

        /// <summary>Node left button.</summary>
        protected ButtonNode _leftBtn;

        /// <summary>Node right button.</summary>
        protected ButtonNode _rightBtn;

        /// <summary>Node holder for coins animation on top of other skus.</summary>
        protected ContainerNode _coinsAnimHolder;

        /// <summary>The controller for floor indicator states.</summary>
        protected ControlNode _bulletStates;

        /// <summary>Node for the btn button.</summary>
        protected ButtonNode _btn;

        /// <summary>Sku placeholder on on first screen.</summary>
        protected LinearLayoutGroupNode _oneSkuPlaceholder;

        /// <summary>Sku placeholder on on second screen.</summary>
        protected LinearLayoutGroupNode _oneSkuPlaceholder2;

        /// <summary>Node for first sku first line holder.</summary>
        protected LinearLayoutGroupNode _skuPlaceholder1;

        /// <summary>Node for first sku second line holder.</summary>
        protected LinearLayoutGroupNode _skuPlaceholder2;

        /// <summary>Node for second sku first line holder.</summary>
        protected LinearLayoutGroupNode _skuPlaceholder3;

        /// <summary>Node for second sku second line holder.</summary>
        protected LinearLayoutGroupNode _skuPlaceholder4;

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

        public LinearLayoutGroupNode FirstScreenOneRewardPlaceholder => _oneSkuPlaceholder;
        public LinearLayoutGroupNode SecondScreenOneRewardPlaceholder => _oneSkuPlaceholder2;
        public LinearLayoutGroupNode FirstScreenFirstLineSkuHolders => _skuPlaceholder1;
        public LinearLayoutGroupNode FirstScreenSecondLineSkuHolders => _skuPlaceholder2;
        public LinearLayoutGroupNode SecondScreenFirstLineSkuHolders => _skuPlaceholder3;
        public LinearLayoutGroupNode SecondScreenSecondLineSkuHolders => _skuPlaceholder4;
        public ContainerNode CoinsAnimationHolder => _coinsAnimHolder;

        #region Custom Extended methods and properties (from .cs)

        public LootLiftFinalFloorPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>Disables the collect button.</summary>
        public void DisableCollectButton()
        {
            _collectBtn.Disabled = true;
        }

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

        public void ShowTwoBullets()
        {
            BulletStates_PageOne();
        }

        public override bool OnNavigateBack() => false;

        #endregion

        #region Auto Generated from .scene file Do not edit. Need to be updated on change of the .scene file of the prefab

        /// <summary>When Triggered take to State: intro on object: PopupStates.</summary>
        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent(States.Intro);
        }
        /// <summary>When Triggered take to State: outro on object: PopupStates.</summary>
        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent(States.Outro);
        }
        /// <summary>When Triggered take to State: up on object: collectBtn won the UI Element.</summary>
        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>When Triggered take to State: static on object: PlaceholderAnimStates.</summary>
        public void PlaceholderAnimStates_Static()
        {
            _placeholderAnimStates.StateMachine.SendEvent(States.Static);
        }
        /// <summary>When Triggered take to State: right on object: PlaceholderAnimStates.</summary>
        public void PlaceholderAnimStates_Right()
        {
            _placeholderAnimStates.StateMachine.SendEvent(States.Right);
        }
        /// <summary>When Triggered take to State: left on object: PlaceholderAnimStates.</summary>
        public void PlaceholderAnimStates_Left()
        {
            _placeholderAnimStates.StateMachine.SendEvent(States.Left);
        }
        /// <summary>When Triggered take to State: up on object: leftBtn won the UI Element.</summary>
        public void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>When Triggered take to State: empty on object: leftBtn won the UI Element.</summary>
        public void LeftBtn_Empty()
        {
            _leftBtn.StateMachine.SendEvent(States.Empty);
        }
        /// <summary>When Triggered take to State: dis on object: leftBtn won the UI Element.</summary>
        public void LeftBtn_Dis()
        {
            _leftBtn.StateMachine.SendEvent(States.Dis);
        }
        /// <summary>When Triggered take to State: up on object: rightBtn won the UI Element.</summary>
        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>When Triggered take to State: empty on object: rightBtn won the UI Element.</summary>
        public void RightBtn_Empty()
        {
            _rightBtn.StateMachine.SendEvent(States.Empty);
        }
        /// <summary>When Triggered take to State: dis on object: rightBtn won the UI Element.</summary>
        public void RightBtn_Dis()
        {
            _rightBtn.StateMachine.SendEvent(States.Dis);
        }
        /// <summary>When Triggered take to State: noBullet on object: BulletStates.</summary>
        public void BulletStates_NoBullet()
        {
            _bulletStates.StateMachine.SendEvent(States.NoBullet);
        }
        /// <summary>When Triggered take to State: pageOne on object: BulletStates.</summary>
        public void BulletStates_PageOne()
        {
            _bulletStates.StateMachine.SendEvent(States.PageOne);
        }
        /// <summary>When Triggered take to State: pageTwo on object: BulletStates.</summary>
        public void BulletStates_PageTwo()
        {
            _bulletStates.StateMachine.SendEvent(States.PageTwo);
        }
        /// <summary>When Triggered take to State: up on object: btn won the UI Element.</summary>
        public void Btn_Up()
        {
            _btn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Resolves the node links for the components.
        /// The is a auto generated file and should not be modified unless Scene file is changed.
        /// If the Node ids change, then the below code should be modified accordingly.
        /// 1. Search by same name and then change the string to the corresponding new id or 
        /// 2. Resolve the components links again from the scene file, when the existing node name is changed.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _collectBtn = _popupStates.FindById<ButtonNode>("collectBtn");
            _placeholderAnimStates = _popupStates.FindById<ControlNode>("placeholderAnimStates");
            _leftBtn = _popupStates.FindById<ButtonNode>("leftBtn");
            _rightBtn = _popupStates.FindById<ButtonNode>("rightBtn");
            _coinsAnimHolder = _popupStates.FindById<ContainerNode>("coinsAnimHolder");
            _bulletStates = _popupStates.FindById<ControlNode>("bulletStates");
            _btn = _popupStates.FindById<ButtonNode>("btn");
            _oneSkuPlaceholder = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("oneSkuPlaceholder");
            _oneSkuPlaceholder2 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("oneSkuPlaceholder2");
            _skuPlaceholder1 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder1");
            _skuPlaceholder2 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder2");
            _skuPlaceholder3 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder3");
            _skuPlaceholder4 = _placeholderAnimStates.FindById<LinearLayoutGroupNode>("skuPlaceholder4");
            base.InitializeComponents();
        }
        #endregion
    }
}
