/*
 * A scene control loaded from the highlight object resource: initialization keeps its scene object
 * as a ControlNode, and CounterWin posts the "win" event to it.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Counter
{
    [NotUniquePerMoment]
    [SceneResource("slot/highlight/highlight.object")]
    public class Slot376HighlightUiControl : UiControl
    {
        private const string CounterWinState = "win";

        private ControlNode _node;

        public Slot376HighlightUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The cast throws if the resource's root is not a ControlNode.
            _node = (ControlNode)_sceneObject;
        }

        public void CounterWin()
        {
            _node?.PostStateMachineEvent(CounterWinState);
        }
    }
}
