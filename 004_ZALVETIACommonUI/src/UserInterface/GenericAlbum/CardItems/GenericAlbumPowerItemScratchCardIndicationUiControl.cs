/*
 * Wraps a scratch-card indicator scene, loaded synchronously, whose ScratchCardContent state
 * machine switches between init, previous, current, transition and arrow looks and whose two
 * holders take background content for the previous and current cards. Nodes are resolved in
 * InitializeComponents, which the other members depend on.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.CardItems
{
    [SceneResource(
        ResourcePath = SceneResourcePath,
        LoadingType = AsyncStates.Sync
    )]
    [NotUniquePerMoment(20)]
    public class GenericAlbumPowerItemScratchCardIndicationUiControl : UiControl
    {
        /// <summary>
        /// Event names matching the literals used by the helper methods.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Previous = "previous";
            public const string Current = "current";
            public const string Transition = "transition";
            public const string Arrow = "arrow";
        }

        private const string SceneResourcePath = "GenericAlbum/CardItems/scratchCard.object";

        protected ControlNode _scratchCardContent;
        protected RenderStatesNode _previousHolder;
        protected RenderStatesNode _currentHolder;

        public ContainerNode PreviousBackgroundHolder => _previousHolder;
        public ContainerNode CurrentBackgroundHolder => _currentHolder;

        public GenericAlbumPowerItemScratchCardIndicationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Converts the enum to its event name with the String extension and posts it, rather than
        /// sending it directly like the ScratchCardContent_ helpers below.
        /// </summary>
        public void SetScratchCardState(ScratchCardStates state)
        {
            _scratchCardContent.PostStateMachineEvent(state.String());
        }

        public void ScratchCardContent_Init()
        {
            _scratchCardContent.StateMachine.SendEvent("init");
        }

        public void ScratchCardContent_Previous()
        {
            _scratchCardContent.StateMachine.SendEvent("previous");
        }

        public void ScratchCardContent_Current()
        {
            _scratchCardContent.StateMachine.SendEvent("current");
        }

        public void ScratchCardContent_Transition()
        {
            _scratchCardContent.StateMachine.SendEvent("transition");
        }

        public void ScratchCardContent_Arrow()
        {
            _scratchCardContent.StateMachine.SendEvent("arrow");
        }

        /// <summary>
        /// Both holders are looked up under ScratchCardContent, so it must be found first; base
        /// initialization follows the assignments.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scratchCardContent = _sceneObject.FindById<ControlNode>("ScratchCardContent");
            _previousHolder = _scratchCardContent.FindById<RenderStatesNode>("previousHolder");
            _currentHolder = _scratchCardContent.FindById<RenderStatesNode>("currentHolder");

            base.InitializeComponents();
        }
    }
}
