/*
 * Start-respins popup layout that adds a spin count text and a multiplier state node to the shared
 * start popup. Both nodes are found by id in InitializeComponents, which must run before SetSpins
 * or SetMultiplier.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.StartRespins
{
    public class Slot333StartReSpinsPopup : StartReSpinsPopup
    {
        private AbstractTextRendererNode _spinsText = null!;
        private ControlNode _multiplierNode = null!;
        
        /// <summary>
        /// Derived popups can override this format to change the multiplier event name.
        /// </summary>
        protected virtual string MultiplierStateFormat => "x{0}";

        public Slot333StartReSpinsPopup(ContainerNode node) : base(node)
        {
        }

        public void SetSpins(int value) => _spinsText.TextRenderer.Text = value.ToString();

        public void SetMultiplier(int multiplier)
        {
            // Only 2, 3 and 4 post an event; 4 posts "x4". Any other value leaves the node
            // unchanged.
            if (multiplier is 2 or 3 or 4)
            {
                var state = string.Format(MultiplierStateFormat, multiplier);
                // The null-conditional skips posting when _multiplierNode is null.
                _multiplierNode?.PostStateMachineEvent(state);
            }
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            
            _spinsText = _sceneObject.FindById<AbstractTextRendererNode>("respin_count_text");
            _multiplierNode = _sceneObject.FindById<ControlNode>("multiplier");
        }
    }
}
