/*
 * Auto-close respin popup loaded from the multiplier scene resource. It adds one "multiplier" node
 * whose state is picked by posting an event built from the multiplier value.
 */
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.Multiplier
{
    [SlotResource("slot/popups/re_spins/multiplier.object")]
    public class Slot333MultiplierPopup : Slot333DefaultAutoClosePopup
    {
        private ControlNode _multiplier = null!;
        
        /// <summary>
        /// Derived popups can override this format to use other event names.
        /// </summary>
        protected virtual string MultiplierStateFormat => "x{0}";

        public Slot333MultiplierPopup(ContainerNode node) : base(node)
        {
        }

        public void WithMultiplier(int multiplier)
        {
            // A multiplier of 3 produces the event "x3". The node is found in
            // InitializeComponents, so call this only after initialization.
            var state = string.Format(MultiplierStateFormat, multiplier);
            _multiplier.PostStateMachineEvent(state);
        }
        
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            
            _multiplier = _sceneObject.FindById<ControlNode>("multiplier");
        }
    }
}
