/*
 * Binds this popup to nodes of its scene object, turns button clicks and named animation events
 * into the three public events, and gives callers one method per node and state-machine event to
 * drive the animations. InitializeComponents looks each node up by id, finding every item
 * placeholder inside its own item holder, and then calls the base. OnInitialize reads those same
 * fields to fill ItemHolderList and to subscribe handlers, so the lookups must have run before it.
 * The index 0, 1 or 2 passed to ItemClickedEvent and PresentAppearEvent is the position of the
 * matching holder in ItemHolderList.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.Model.SuperWin
{
    /// <summary>
    /// Every id looked up in InitializeComponents must exist in the scene object named here.
    /// </summary>
    [SceneResource("SuperWin/BonusGame/scene.object", AsyncStates.Parent)]
    public class SuperWinGamePopupSceneUiControl: PopupV3Layout<SuperWinMiniGameCloseResult>
    {
        protected ControlNode _pickYourGift;

        protected ButtonNode _itemHolder_1;

        protected ButtonNode _itemHolder_0;

        protected ButtonNode _itemHolder_2;

        protected ControlNode _coinSplash_0;

        protected ControlNode _coinSplash_1;

        protected ControlNode _coinSplash_2;

        protected ControlNode _animationsEvents;

        /// <summary>
        /// Each placeholder is the child with id "ItemPlaceholder" inside its own item holder, not
        /// a direct child of the scene.
        /// </summary>
        protected ContainerNode _itemHolder_1ItemPlaceholder;

        protected ContainerNode _itemHolder_0ItemPlaceholder;

        protected ContainerNode _itemHolder_2ItemPlaceholder;                

        public AbstractNode PickYourGiftSignObject => _pickYourGift;

        /// <summary>
        /// Filled in holder order 0, 1, 2 in OnInitialize, so a list index equals the number in the
        /// holder's name.
        /// </summary>
        public List<ContainerNode> ItemHolderList { get; } = new List<ContainerNode>();

        /// <summary>
        /// Raised with the holder index: clicking ItemHolder_2 raises it with 2.
        /// </summary>
        public event Action<int> ItemClickedEvent;
        
        /// <summary>
        /// Raised with 0, 1 or 2 when the animation node emits "appear_0", "appear_1" or
        /// "appear_2".
        /// </summary>
        public event Action<int> PresentAppearEvent;
        
        /// <summary>
        /// Raised when the animation node emits "initEnd".
        /// </summary>
        public event Action AnimationEndEvent;

        public SuperWinGamePopupSceneUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
	        base.OnInitialize();
            // Adding in this order keeps the list index equal to the click and appear indexes.
            ItemHolderList.Add(_itemHolder_0ItemPlaceholder);
            ItemHolderList.Add(_itemHolder_1ItemPlaceholder);
            ItemHolderList.Add(_itemHolder_2ItemPlaceholder);
            // The null-conditional invoke lets clicks arrive before anyone subscribes without
            // throwing.
            _itemHolder_0.Clicked += () => ItemClickedEvent?.Invoke(0);
            _itemHolder_1.Clicked += () => ItemClickedEvent?.Invoke(1);
            _itemHolder_2.Clicked += () => ItemClickedEvent?.Invoke(2);
            // Each filter matches an animation event by exact name and forwards it to the public
            // event with a fixed index.
            _animationsEvents.EventFilters.Add(
                new EventFilterByEventName("appear_0", () => PresentAppearEvent?.Invoke(0))
            );
            _animationsEvents.EventFilters.Add(
                new EventFilterByEventName("appear_1", () => PresentAppearEvent?.Invoke(1))
            );
            _animationsEvents.EventFilters.Add(
                new EventFilterByEventName("appear_2", () => PresentAppearEvent?.Invoke(2))
            );
            _animationsEvents.EventFilters.Add(
                new EventFilterByEventName("initEnd", () => AnimationEndEvent?.Invoke())
            );
        }

        /// <summary>
        /// Returns a constant true, whatever state the popup is in.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        /// <summary>
        /// Event names sent to the nodes' state machines; each must match an event defined on the
        /// target node in the scene.
        /// </summary>
        public static class States
        {
            public const string Idle1 = "idle1";
            public const string Hide1 = "hide1";
            public const string Up = "up";
            public const string Empty = "empty";
            public const string Anim = "anim";
            public const string Show = "show";
            public const string Hide = "hide";                  
        }
        
        public void PickYourGift_Idle1()
        {
            _pickYourGift.StateMachine.SendEvent(States.Idle1);
        }

        public void PickYourGift_Hide1()
        {
            _pickYourGift.StateMachine.SendEvent(States.Hide1);
        }    
        
        public void ItemHolder1_Up()
        {
            _itemHolder_1.StateMachine.SendEvent(States.Up);
        }

        public void ItemHolder0_Up()
        {
            _itemHolder_0.StateMachine.SendEvent(States.Up);
        }

        public void ItemHolder2_Up()
        {
            _itemHolder_2.StateMachine.SendEvent(States.Up);
        }    
        
        public void CoinSplash0_Empty()
        {
            _coinSplash_0.StateMachine.SendEvent(States.Empty);
        }

        public void CoinSplash0_Anim()
        {
            _coinSplash_0.StateMachine.SendEvent(States.Anim);
        }

        public void CoinSplash1_Empty()
        {
            _coinSplash_1.StateMachine.SendEvent(States.Empty);
        }

        public void CoinSplash1_Anim()
        {
            _coinSplash_1.StateMachine.SendEvent(States.Anim);
        }

        public void CoinSplash2_Empty()
        {
            _coinSplash_2.StateMachine.SendEvent(States.Empty);
        }

        public void CoinSplash2_Anim()
        {
            _coinSplash_2.StateMachine.SendEvent(States.Anim);
        }

        public void AnimationsEvents_Show()
        {
            _animationsEvents.StateMachine.SendEvent(States.Show);
        }

        public void AnimationsEvents_Hide()
        {
            _animationsEvents.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// The holders are looked up before their placeholders, because each placeholder search
        /// runs inside its holder; reordering these lines would dereference a null holder.
        /// </summary>
        protected override void InitializeComponents()
        {
            _pickYourGift = _sceneObject.FindById<ControlNode>("PickYourGift");
            _itemHolder_1 = _sceneObject.FindById<ButtonNode>("ItemHolder_1");
            _itemHolder_0 = _sceneObject.FindById<ButtonNode>("ItemHolder_0");
            _itemHolder_2 = _sceneObject.FindById<ButtonNode>("ItemHolder_2");
            _coinSplash_0 = _sceneObject.FindById<ControlNode>("CoinSplash_0");
            _coinSplash_1 = _sceneObject.FindById<ControlNode>("CoinSplash_1");
            _coinSplash_2 = _sceneObject.FindById<ControlNode>("CoinSplash_2");
            _animationsEvents = _sceneObject.FindById<ControlNode>("AnimationsEvents");
            _itemHolder_1ItemPlaceholder = _itemHolder_1.FindById<ContainerNode>("ItemPlaceholder");
            _itemHolder_0ItemPlaceholder = _itemHolder_0.FindById<ContainerNode>("ItemPlaceholder");
            _itemHolder_2ItemPlaceholder = _itemHolder_2.FindById<ContainerNode>("ItemPlaceholder");

            // The base runs only after every field here is assigned.
            base.InitializeComponents();
        }
    }
}
