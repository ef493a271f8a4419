/*
 * Popup for the super scatter game, loaded from the scatter popup scene resource. On top of the
 * base popup, it writes the free-spin count and the boxes spin count into two text nodes. It also
 * posts the wilds spin state as a state-machine event to a third node.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.Popups
{
    [SlotResource("slot/popups/scatter/scene.object")]
    public class Slot277SuperScatterGamePopup : Slot277ScatterGamePopup
    {
        private BitmapTextNode _boxesHolder1;
        private BitmapTextNode _boxesHolder2;
        private AbstractNode _wildsCounterStatesHolder;

        public Slot277SuperScatterGamePopup(ContainerNode node)
            : base(node)
        {
        }

        public override void Initialize(Slot277ScatterGamePopupDto popupDto)
        {
            // The three fields set in InitializeComponents must already be assigned, and the base
            // setup runs before they are written.
            base.Initialize(popupDto);

            _boxesHolder1.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinsCount.ToString();
            _boxesHolder2.TextRenderer.Text = popupDto.SuperFreeSpinType.BoxesSpinsCount.ToString();
            _wildsCounterStatesHolder.PostStateMachineEvent(popupDto.SuperFreeSpinType.WildsSpinsState);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _boxesHolder1 = this.FindById<BitmapTextNode>("boxes_1");
            _boxesHolder2 = this.FindById<BitmapTextNode>("boxes_2");
            _wildsCounterStatesHolder = this.FindById<AbstractNode>("wilds_add_states");
        }
    }
}
