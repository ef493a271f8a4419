/*
 * Wraps one die scene object, whose resource path contains a placeholder filled in at load time.
 * InitializeComponents finds the "dieStates" node, and the methods switch its state machine
 * between "empty" and "anim". Only DieIntroState returns a task to await.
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
    [DynamicSceneResource("SuperBonus/Dice/die{1}.object", AsyncStates.Async)]
    public class SuperBonusDiceRollAnimationControl : UiControl
    {
        protected ControlNode _dieStates;

        public static class States
        {
            public const string Empty = "empty";
            public const string Anim = "anim";
        }

        public SuperBonusDiceRollAnimationControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public Task DieIntroState(CancellationToken cancellationToken)
        {
            // Despite its name, this posts "anim", and the token also goes to WithCancellation on
            // the returned task.
            return _dieStates.PostStateMachineEventAsync("anim", cancellationToken).WithCancellation(cancellationToken);
        }

        public void DieStates_Empty()
        {
            _dieStates.StateMachine.SendEvent("empty");
        }

        public void DieStates_Anim()
        {
            _dieStates.StateMachine.SendEvent("anim");
        }

        protected override void InitializeComponents()
        {
            _dieStates = _sceneObject.FindById<ControlNode>("dieStates");

            base.InitializeComponents();
        }
    }
}
