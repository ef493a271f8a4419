/*
 * Scene control that shows a reel's anticipation highlight. StartAnticipation posts "show" to the
 * inner anticipator_bg_0 node and EndAnticipation returns it to "default". That node is found in
 * InitializeComponents, so both calls need the control initialized first.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot401.Features.Anticipator.Ui
{
    [NotUniquePerMoment(3)]
    [DynamicSlotResource("slot/anticipators/scene.object")]
    public class Slot401AnticipatorUiControl : UiControl, IReelAnticipator
    {
        private const string AnticipatorControl = "anticipator_bg_0";

        private ControlNode _sceneNode;

        public Slot401AnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _sceneNode = _sceneObject.FindById<ControlNode>(AnticipatorControl);
        }

        public void StartAnticipation()
        {
            _sceneNode.PostStateMachineEvent("show");
        }


        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }
        /// <summary>
        /// The inner node is disposed before the base control; the null check covers disposing a
        /// control that was never initialized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _sceneNode?.Dispose();
            base.Dispose(disposing);
        }
    }
}
