/*
 * Wraps the die-start scene object, which loads asynchronously. InitializeComponents finds the
 * "dieStartStates" node, and the methods then send it "intro" and "outro" state machine events.
 * The Task methods post the event with a cancellation token for the caller to await; the other two
 * send it without waiting.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Resources;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    [SceneResource("SuperBonus/Dice/dieStart.object", AsyncStates.Async)]
    public class SuperBonusDiceAnimationControl : UiControl
    {
        protected ControlNode _dieStartStates;

        public static class States
        {
            public const string Intro = "intro";
            public const string Outro = "outro";
        }

        public SuperBonusDiceAnimationControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Uses the same literal event names that the States constants hold.
        /// </summary>
        public Task DieIntroState(CancellationToken cancellationToken)
        {
            return _dieStartStates.PostStateMachineEventAsync("intro", cancellationToken);
        }

        public Task DieOutroState(CancellationToken cancellationToken)
        {
            return _dieStartStates.PostStateMachineEventAsync("outro", cancellationToken);
        }

        public void DieStartStates_Intro()
        {
            _dieStartStates.StateMachine.SendEvent("intro");
        }

        public void DieStartStates_Outro()
        {
            _dieStartStates.StateMachine.SendEvent("outro");
        }

        protected override void InitializeComponents()
        {
            // Every method reads this node, so none may be called before InitializeComponents has
            // run.
            _dieStartStates = _sceneObject.FindById<ControlNode>("dieStartStates");

            base.InitializeComponents();
        }
    }
}
