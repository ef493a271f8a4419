/*
 * Extends the jackpot popup with an optional "custom_text" caption and a multiplier holder shown
 * or hidden through state machine events.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot385.Jackpot
{
    public class Slot385JackpotPopup : JackpotPopup
    {
        private AbstractTextRendererNode _customText;
        private const string ShowCustomText = "show_multiplier";
        private const string HideCustomText = "hide_multiplier";

        public Slot385JackpotPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The lookup may find nothing; SetCustomText then leaves the text unchanged.
            _customText = _sceneObject.FindById<AbstractTextRendererNode>("custom_text");
        }

        public void SetCustomText(string customText)
        {
            if(_customText != null)
                _customText.TextRenderer.Text = customText;
        }

        public void EnableTextHolder(bool isEnabled)
        {
            // This posts one of the two state names to the base popup's multiplier node.
            MultiplierNode.PostStateMachineEvent(isEnabled ? ShowCustomText : HideCustomText);
        }
    }
}
