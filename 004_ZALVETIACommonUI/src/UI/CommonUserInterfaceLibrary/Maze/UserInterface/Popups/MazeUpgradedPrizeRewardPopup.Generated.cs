/*
 * Upgraded-prize popup built from the scene resource named in the attribute. It only resolves its
 * nodes along the chain scaleContainer, then Popup, then CloseBtn. It sends show or hide to the
 * Popup node's state machine and "up" to the close button. No click handler is wired here.
 */
#pragma warning disable 0109
namespace ZALVETIA.Common.UI.UserInterface.Maze.Popups
{
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Components;
    using Monosyne.Fsm;
    using Monosyne.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.SceneAdapters.V3.Fsm;
    using Monosyne.SceneAdapters.V3.Input;
    using Monosyne.SceneAdapters.V3.Widgets;
    using Monosyne.Scripts;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Slots.Common.Scene.Resources;
    
    
    [DynamicSceneResourceAttribute(@"{ReadySetShowMaze}/UpgradePrizePopup/scene.object")]
    public partial class MazeUpgradedPrizeRewardPopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Show = @"show";
            public const string Hide = @"hide";
            public const string Up = @"up";
        }
        
        protected BoundsLayoutElementNode _scaleContainer;
        
        protected ControlNode _popup;
        
        protected ButtonNode _closeBtn;
        
        public MazeUpgradedPrizeRewardPopup(ContainerNode node) : 
                base(node)
        {
        }
        
        /// <summary>
        /// Sends "show" to the Popup node's state machine.
        /// </summary>
        public void Popup_Show()
        {
            this._popup.StateMachine.SendEvent(States.Show);
        }
        
        public void Popup_Hide()
        {
            this._popup.StateMachine.SendEvent(States.Hide);
        }
        
        /// <summary>
        /// Sends "up" to the close button's state machine; only the visual state changes.
        /// </summary>
        public void CloseBtn_Up()
        {
            this._closeBtn.StateMachine.SendEvent(States.Up);
        }
        
        /// <summary>
        /// The lookups are ordered so that each parent node is resolved before its child is
        /// searched.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._scaleContainer = this._sceneObject.FindById<BoundsLayoutElementNode>(@"scaleContainer");
            this._popup = this._scaleContainer.FindById<ControlNode>(@"Popup");
            this._closeBtn = this._popup.FindById<ButtonNode>(@"CloseBtn");
            base.InitializeComponents();
        }
    }
}
#pragma warning restore 0109
