/*
 * Auto-close respin popup loaded from the prizes-increased scene resource. It shows a count in the
 * "respin_count_text" text node.
 */
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.PrizesIncrease
{
    [SlotResource("slot/popups/re_spins/prizes_increased.object")]
    public class Slot333PrizesIncreasePopup: Slot333DefaultAutoClosePopup
    {
        private TextRendererNode _remainingSpins = null!;

        public Slot333PrizesIncreasePopup(ContainerNode node) : base(node)
        {
        }

        public void WithRemainingSpins(int count)
        {
            // The count is written as plain decimal text, so 3 becomes "3". The node exists only
            // after InitializeComponents has run.
            _remainingSpins.TextRenderer.Text = count.ToString();
        }
        
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _remainingSpins = _sceneObject.FindById<TextRendererNode>("respin_count_text");
        }
    }
}
