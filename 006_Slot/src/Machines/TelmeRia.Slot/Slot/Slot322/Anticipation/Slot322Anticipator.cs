/*
 * A scene-backed UI control that marks a reel as anticipated by driving its scene state machine.
 * Posting "show" starts the effect and posting "default" returns it to the idle state.
 * InitializeComponents must run before either call, because the scene node is taken from the
 * loaded scene object there.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot322.Anticipation
{
    [SceneResource("game322/slot/anticipators/scene.object")]
    [NotUniquePerMoment(4)]
    public class Slot322Anticipator : UiControl, Shared.Slot.Anticipation.IReelAnticipator
    {
        private ControlNode _sceneNode;

        #region [  Constructor  ]

        public Slot322Anticipator(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        #region  [  Implementation  ]

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The cast throws if the loaded scene object is not a ControlNode.
            _sceneNode = (ControlNode) _sceneObject;
        }

        public void StartAnticipation()
        {
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }

        protected override void Dispose(bool disposing)
        {
            // The null-conditional calls let disposal work even when initialization never ran.
            _sceneNode?.Dispose();
            _sceneObject?.Dispose();

            base.Dispose(disposing);
        }

        #endregion
    }
}
