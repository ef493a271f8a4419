/*
 * Scene wrapper for one sticky icon object loaded from the slot resource: it sets the icon's
 * amount text and drives the icon's state machine.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot322.StickyIconsModule.Ui
{
    [NotUniquePerMoment(20)]
    [SlotResource("game322/slot/sticky_icons/sticky_icons.object")]
    public class Slot322StickyIconUiControl : UiControl
    {
        public Slot322StickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The same text goes to both the "value" node and the "coin_txt" node; a node missing from
        /// the scene is skipped rather than treated as an error.
        /// </summary>
        public void ChangeText(string text)
        {
            ChangeTextById(text, "value");
            ChangeTextById(text, "coin_txt");
        }

        /// <summary>
        /// Posts the state name as a state machine event; callers await the returned task.
        /// </summary>
        public Task SetState(string state, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(state, token);
        }

        private void ChangeTextById(string text, string id)
        {
            var node = _sceneObject.FindById<AbstractTextRendererNode>(id);
            if (node != null)
                node.TextRenderer.Text = text;
        }
    }
}
