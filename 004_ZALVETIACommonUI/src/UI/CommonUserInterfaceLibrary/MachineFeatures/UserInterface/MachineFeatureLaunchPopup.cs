/*
 * Controls the welcome popup's amount text: visibility is toggled separately, and the number is
 * shown only when it is positive.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.MachineFeatures
{
    public partial class MachineFeatureLaunchPopup : PopupV3Layout<Unit>
    {
        public void SetFeaturesAmountVisibility(bool visible)
        {
            // Changes only the Hidden flag; the text already set stays in place for when the node
            // is shown again.
            _amountTxt.Hidden = !visible;
        }

        public void SetFeaturesAmount(int amount)
        {
            // A positive amount is set as a number, e.g. 3 shows 3; zero or a negative amount
            // clears the text to empty.
            if (amount > 0)
                _amountTxt.TextRenderer.Number = amount;
            else
                _amountTxt.TextRenderer.Text = string.Empty;
        }
    }
}
