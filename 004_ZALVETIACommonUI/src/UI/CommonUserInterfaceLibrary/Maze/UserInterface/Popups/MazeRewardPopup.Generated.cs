/*
 * Maze reward popup built from the scene resource named in the attribute. Its nodes are resolved
 * along the chain scaleContainer, then Popup, then the close button and the two holders. Clicking
 * close only raises CloseAction; nothing here closes the popup, so closing is left to the
 * CloseAction handlers. Callers place reward items in CoinsPrizeHolder, a linear layout, and
 * animations in AnimationHolder. Popup_Show and Popup_Hide send show and hide events to the Popup
 * node's state machine.
 */
#pragma warning disable 0109
namespace ZALVETIA.Common.UI.UserInterface.Maze.Popups
{
    using System;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    
    
    [DynamicSceneResourceAttribute(@"{ReadySetShowMaze}/TreasureRewardPopup/scene.object")]
    public partial class MazeRewardPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Show and Hide go to the Popup node; Up goes to the close button.
        /// </summary>
        public static class States
        {
            public const string Show = @"show";
            public const string Hide = @"hide";
            public const string Up = @"up";
        }
        
        protected BoundsLayoutElementNode _scaleContainer;
        
        protected ControlNode _popup;
        
        protected ButtonNode _closeButton;
        
        protected LinearLayoutGroupNode _rewardsHolder;
        
        protected ContainerNode _coinsAnimationHolder;
        
        /// <summary> Invoked when closed. </summary>
        public event Action CloseAction;
        
        /// <summary>
        /// Gets the AnimationHolder.
        /// </summary>
        public ContainerNode AnimationHolder
        {
			get
			{
				// Returns the coins animation container that callers add animation nodes to.
				return this._coinsAnimationHolder;
			}
		}
        
        /// <summary>
        /// Gets the CoinsPrizeHolder.
        /// </summary>
        public LinearLayoutGroupNode CoinsPrizeHolder
        {
			get
			{
				return this._rewardsHolder;
			}
		}
        
        public MazeRewardPopup(ContainerNode node) : 
                base(node)
        {
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Raising CloseAction is the only effect of the click; with no handler attached, the
            // popup stays open.
            this._closeButton.Clicked += () => this.CloseAction?.Invoke(); ;
        }
        
        public void Popup_Show()
        {
            this._popup.StateMachine.SendEvent(States.Show);
        }
        
        public void Popup_Hide()
        {
            this._popup.StateMachine.SendEvent(States.Hide);
        }
        
        public void CloseButton_Up()
        {
            this._closeButton.StateMachine.SendEvent(States.Up);
        }
        
        /// <summary>
        /// The Popup node must be found under scaleContainer before its children can be searched.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._scaleContainer = this._sceneObject.FindById<BoundsLayoutElementNode>(@"scaleContainer");
            this._popup = this._scaleContainer.FindById<ControlNode>(@"Popup");
            this._closeButton = this._popup.FindById<ButtonNode>(@"CloseButton");
            this._rewardsHolder = this._popup.FindById<LinearLayoutGroupNode>(@"rewardsHolder");
            this._coinsAnimationHolder = this._popup.FindById<ContainerNode>(@"coinsAnimationHolder");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
