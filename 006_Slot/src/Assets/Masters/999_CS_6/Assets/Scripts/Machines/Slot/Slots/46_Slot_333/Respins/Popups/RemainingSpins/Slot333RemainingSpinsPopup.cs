/*
 * Auto-close respin popup loaded from the remaining-spins scene resource. It writes a count into
 * its "respin_count_text" text node.
 */
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.RemainingSpins
{
    [SlotResource("slot/popups/re_spins/remaining.object")]
    public class Slot333RemainingSpinsPopup: Slot333DefaultAutoClosePopup
    {
        private TextRendererNode _remainingSpins = null!;

        public Slot333RemainingSpinsPopup(ContainerNode node) : base(node)
        {
        }

        public void WithRemainingSpins(int count)
        {
            // Shows the count as decimal text, so 2 becomes "2". This relies on the node lookup
            // done in InitializeComponents.
            _remainingSpins.TextRenderer.Text = count.ToString();
        }
        
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _remainingSpins = _sceneObject.FindById<TextRendererNode>("respin_count_text");
        }
    }
}
