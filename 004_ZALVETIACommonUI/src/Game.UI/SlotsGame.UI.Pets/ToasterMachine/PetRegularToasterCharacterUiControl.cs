/*
 * Wraps a regular pet character scene whose path is given with a placeholder. After
 * InitializeComponents finds "petCharacterHolder", each method picks an animation by sending an
 * event to that node's state machine.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Toaster
{
    [DynamicSceneResource("{Anim_Pet/RegularToasterCharacter}/character.object", AsyncStates.Ready)]
    [NotUniquePerMoment(2)]
    public class PetRegularToasterCharacterUiControl : UiControl
    {
        /// <summary>
        /// Event names matching the literals sent below; the methods do not read these constants.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Idle = "idle";
            public const string IdleRepeat = "idle_repeat";
        }

        protected ControlNode _petCharacterHolder;

        public PetRegularToasterCharacterUiControl(AbstractNode rootNode)
            :
            base(rootNode)
        {
        }

        /// <summary>
        /// Does the same as PetCharacterHolder_IdleRepeat, sending "idle_repeat".
        /// </summary>
        public void RegularCharacterIdleRepeat()
        {
            PetCharacterHolder_IdleRepeat();
        }

#region State Machine functions
        public void PetCharacterHolder_Default()
        {
            this._petCharacterHolder.StateMachine.SendEvent("default");
        }

        public void PetCharacterHolder_Idle()
        {
            this._petCharacterHolder.StateMachine.SendEvent("idle");
        }

        public void PetCharacterHolder_IdleRepeat()
        {
            this._petCharacterHolder.StateMachine.SendEvent("idle_repeat");
        }
#endregion

        /// <summary>
        /// The holder is looked up at the root of the scene object before base.InitializeComponents
        /// runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _petCharacterHolder = _sceneObject.FindById<ControlNode>("petCharacterHolder");

            base.InitializeComponents();
        }
    }
}
