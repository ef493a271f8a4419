/*
 * Shows a scratch card's progress through the state machine of a single ScratchCardContent node.
 * Each public Set method sends one event directly. SetNotCollectedState, StartCollectedState,
 * SetCollectedState and SetProgressionAnimationState all send collectedCard. The two Show methods
 * post the animation events and return a task, so callers can wait for the animation.
 * InitializeComponents finds the content node, and then the arrow inside it, before base
 * initialization.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.PowerItem
{
    [NotUniquePerMoment(8)]
    [DynamicSceneResource("{RomanRiddle}/PowerItem/scratchCard.object")]
    public class AlbumPowerItemScratchCardIndicationUiControl : UiControl
    {
        #region Nested Types

        /// <summary>
        /// Event names for the ScratchCardContent state machine. The arrow event is sent to that
        /// node too, not to the _arrow container.
        /// </summary>
        public static class States
        {
            // ScratchCardContent
            public const string Init = "init";
            public const string CollectedCard = "collectedCard";
            public const string CompletedCardAnim = "completedCardAnim";
            public const string CompletedCard = "completedCard";
            public const string FinishedCardAnim = "finishedCardAnim";
            public const string FinishedCard = "finishedCard";
            public const string Arrow = "arrow";
        }

        #endregion

        #region Ui Nodes

        protected ControlNode _scratchCardContent;
        protected ContainerNode _arrow;

        #endregion

        #region Constructors

        public AlbumPowerItemScratchCardIndicationUiControl(AbstractNode rootNode)
            :
            base(rootNode)
        {
        }

        #endregion

        #region Public and Internal Methods

        public void SetInitState()
        {
            ScratchCardContent_Init();
        }

        /// <summary>
        /// The not-collected state uses the same collectedCard event as the collected states, so
        /// these calls leave the content in the same state.
        /// </summary>
        public void SetNotCollectedState()
        {
            ScratchCardContent_CollectedCard();
        }

        public void StartCollectedState()
        {
            ScratchCardContent_CollectedCard();
        }

        public void SetCollectedState()
        {
            ScratchCardContent_CollectedCard();
        }

        public void SetCompletedMilestoneState()
        {
            ScratchCardContent_CompletedCard();
        }

        public void SetProgressionAnimationState()
        {
            ScratchCardContent_CollectedCard();
        }

        /// <summary>
        /// Sends the animation event without returning anything. Use
        /// ShowCompletedMilestoneAnimationState when the caller must wait for the animation.
        /// </summary>
        public void SetCompletedMilestoneAnimationState()
        {
            ScratchCardContent_CompletedCardAnim();
        }

        public void SetFinishednAnimationState()
        {
            ScratchCardContent_FinishedCardAnim();
        }

        public void SetFinishedState()
        {
            ScratchCardContent_FinishedCard();
        }

        /// <summary>
        /// The literal matches States.CompletedCardAnim. The returned task lets the caller await
        /// the posted event, unlike SetCompletedMilestoneAnimationState.
        /// </summary>
        public Task ShowCompletedMilestoneAnimationState()
        {
            return _scratchCardContent.PostStateMachineEventAsync("completedCardAnim");
        }

        /// <summary>
        /// The literal matches States.FinishedCardAnim and is posted the same way as the
        /// completed-milestone animation.
        /// </summary>
        public Task ShowFinishednAnimationState()
        {
            return _scratchCardContent.PostStateMachineEventAsync("finishedCardAnim");
        }

        #endregion

        #region Public State Machine Methods

        // ScratchCardContent
        public void ScratchCardContent_Init()
        {
            _scratchCardContent.StateMachine.SendEvent(States.Init);
        }

        public void ScratchCardContent_CollectedCard()
        {
            _scratchCardContent.StateMachine.SendEvent(States.CollectedCard);
        }

        public void ScratchCardContent_CompletedCardAnim()
        {
            _scratchCardContent.StateMachine.SendEvent(States.CompletedCardAnim);
        }

        public void ScratchCardContent_CompletedCard()
        {
            _scratchCardContent.StateMachine.SendEvent(States.CompletedCard);
        }

        public void ScratchCardContent_FinishedCardAnim()
        {
            _scratchCardContent.StateMachine.SendEvent(States.FinishedCardAnim);
        }

        public void ScratchCardContent_FinishedCard()
        {
            _scratchCardContent.StateMachine.SendEvent(States.FinishedCard);
        }

        public void ScratchCardContent_Arrow()
        {
            _scratchCardContent.StateMachine.SendEvent(States.Arrow);
        }

        #endregion

        #region Override Methods

        protected override void InitializeComponents()
        {
            // The content node must be found first, because the arrow is searched for inside it.
            _scratchCardContent = _sceneObject.FindById<ControlNode>("ScratchCardContent");
            _arrow = _scratchCardContent.FindById<ContainerNode>("arrow");
            base.InitializeComponents();
        }

        #endregion
    }
}
