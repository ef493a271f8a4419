/*
 * A landscape-only popup layout that animates the super bonus wheel icon. It loads synchronously
 * from a scene path that depends on the Landscape value. The animation lives in the
 * wheelIconStates node: ShowBonusButtonAnimationAsync posts animToCenter and returns a task tied
 * to the given token, and ResetAnimationState sends static to put the icon back.
 */
using Monosyne.Scene.V3;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Slots.Common.SuperBonus;
using Monosyne.Ext;
using Monosyne.Fsm;
using System.Threading;
using Monosyne;
using Slots.Common;
using StagesBase = Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    [DynamicSceneResource("SuperBonus/WheelFooterIcon/animMachine{Landscape}.object", Slots.Common.Scene.Resources.AsyncStates.SynchronouslyOnly)]
    public class SuperBonusSlotWheelIconFlyingControl : PopupV3Layout<Unit>, IBonusButtonAnimationControl
    {
        public override StagesBase.OrientationInPortrait OrientationInPortrait => StagesBase.OrientationInPortrait.Landscape;

        public static class States 
        {
            public const string Static = "static";
            public const string AnimToCenter = "animToCenter";
        }

        protected ControlNode _wheelIconStates;
        protected RenderStatesNode _roulette;

        public SuperBonusSlotWheelIconFlyingControl(ContainerNode node) : base(node) {}

        /// <summary>
        /// Uses the literal "animToCenter" instead of States.AnimToCenter. Both hold the same text,
        /// so changing one without the other would make them differ.
        /// </summary>
        public Task ShowBonusButtonAnimationAsync(CancellationToken cancellationTokenToken)
        {
            return _wheelIconStates.PostStateMachineEventAsync("animToCenter", cancellationTokenToken);
        }

        /// <summary>
        /// Sends static without waiting, whereas the show call returns a task to await.
        /// </summary>
        public void ResetAnimationState()
        {
            WheelIconStates_Static();
        }

        public void WheelIconStates_Static()
        {
            _wheelIconStates.StateMachine.SendEvent("static");
        }

        public void WheelIconStates_AnimToCenter()
        {
            _wheelIconStates.StateMachine.SendEvent("animToCenter");
        }

        protected override void InitializeComponents()
        {
            _wheelIconStates = _sceneObject.FindById<ControlNode>("wheelIconStates");
            _roulette = _wheelIconStates.FindById<RenderStatesNode>("roulette");
            base.InitializeComponents();
        }
    }
}
