/*
 * Shows a scratch-card indication with a previous slot and a current slot, and changes its look by
 * sending event names to the ScratchCardContent node's state machine. The Show methods send their
 * event at once. ShowTransitionAsync instead returns a task for the transition event, tied to a
 * cancellation token. Callers place content into PreviousHolder and CurrentHolder, which are both
 * children of ScratchCardContent.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.PowerItem
{
    [NotUniquePerMoment(8)]
    [DynamicSceneResource("GenericAlbum/CardItems/scratchCard.object")]
    public class GenericAlbumPowerItemScratchCardIndicationUiControl : UiControl
    {
        protected ControlNode _scratchCardContent = null!; /* generated */
        protected RenderStatesNode _previousHolder = null!; /* generated */
        protected RenderStatesNode _currentHolder = null!; /* generated */

        /// <summary>
        /// Both holders stay null until InitializeComponents has found them inside
        /// ScratchCardContent.
        /// </summary>
        public ContainerNode PreviousHolder => _previousHolder;
        public ContainerNode CurrentHolder => _currentHolder;

        public GenericAlbumPowerItemScratchCardIndicationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// The empty look is the init event, so ShowEmptyState and ScratchCardContent_Init do the
        /// same thing.
        /// </summary>
        public void ShowEmptyState()
        {
            ScratchCardContent_Init();
        }

        public void ShowPreviousState()
        {
            ScratchCardContent_Previous();
        }

        public void ShowCurrentState()
        {
            ScratchCardContent_Current();
        }

        public void ShowArrow()
        {
            ScratchCardContent_Arrow();
        }

        public Task ShowTransitionAsync(CancellationToken token)
        {
            // Posts the transition event and wraps the returned task with the token. The literal
            // has to stay equal to States.Transition, which ScratchCardContent_Transition sends
            // without returning a task.
            return _scratchCardContent.PostStateMachineEventAsync("transition").WithCancellation(token);
        }

        public static class States
        {
            public const string Init = "init";
            public const string Previous = "previous";
            public const string Current = "current";
            public const string Transition = "transition";
            public const string Arrow = "arrow";
        }
        public  void ScratchCardContent_Init()
        {
            _scratchCardContent.StateMachine.SendEvent(States.Init);
        }
        public  void ScratchCardContent_Previous()
        {
            _scratchCardContent.StateMachine.SendEvent(States.Previous);
        }
        public  void ScratchCardContent_Current()
        {
            _scratchCardContent.StateMachine.SendEvent(States.Current);
        }
        
        public  void ScratchCardContent_Transition()
        {
            _scratchCardContent.StateMachine.SendEvent(States.Transition);
        }
        
        public  void ScratchCardContent_Arrow()
        {
            _scratchCardContent.StateMachine.SendEvent(States.Arrow);
        }
        
        protected override void InitializeComponents()
        {
            // This id starts with a capital S, unlike the other ids, and must match the scene file
            // exactly. Both holders are searched inside this node, so it has to be found first.
            _scratchCardContent = _sceneObject.FindById<ControlNode>("ScratchCardContent");
            _previousHolder = _scratchCardContent.FindById<RenderStatesNode>("previousHolder");
            _currentHolder = _scratchCardContent.FindById<RenderStatesNode>("currentHolder");
            base.InitializeComponents();
        }
    }
}
