/*
 * Shows a multiplier label that can move between grid positions. SetValue writes the value into
 * the label's text node and then starts its multiplier animation state.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers
{
    [NotUniquePerMoment(20)]
    [DynamicSlotResource("slot/sticky_icons/label.object")]
    public class Slot390FlyingMultiplier : UiControl, IMovableIcon
    {
        private const string MultiplierStateId = "multiplier";
        private const string MultiplierTxtId = "multiplier_txt";

        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }
        public int IconId { get; set; }

        public Slot390FlyingMultiplier(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetValue(int multiplier)
        {
            var text = _sceneObject.FindById<TextRendererNode>(MultiplierTxtId);
            // The text is written before the state event is posted, so the animation already shows
            // the new value. For example, 5 becomes "5x".
            text.TextLineRenderer.Text = $"{multiplier}x";
            ((ControlNode)_sceneObject).PostStateMachineEvent(MultiplierStateId);
        }
    }
}
