/*
 * Start respin popup that writes the prize into the scene's prize_text node, using that node's
 * current text as the format string.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Popups
{
    public class Slot293StartReSpinPopup : StartReSpinPopup
    {
        private AbstractTextRendererNode _prizeText;

        public Slot293StartReSpinPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _prizeText = _sceneObject.FindById<AbstractTextRendererNode>("prize_text");
        }

        public void SetPrize(double prize)
        {
            // The existing text is the template, so a second call formats text whose placeholder
            // has already been filled.
            _prizeText.TextRenderer.Text = string.Format(_prizeText.TextRenderer.Text, prize.ToCommaSeparatedString());

        }
    }
}
