/*
 * A popup bound to the progress bar win scene resource. WithParams fills its text nodes and
 * returns the popup itself, so calls can be chained.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using global::Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Shared.Slot.Components.ProgressPanel.Popup.Win.V3
{

    [SlotResource("slot/popups/progressbar/win/scene.object")]
    public class ProgressBonusWinPopup : PopupV3Layout<Unit>
    {
        public ProgressBonusWinPopup(ContainerNode node) : base(node)
        {
        }

        public virtual ProgressBonusWinPopup WithParams(double multiplier, double progressivePrize, double winAmount)
        {
            // The multiplier text is optional and skipped when absent. The total-win and formula
            // nodes are used without null checks. With multiplier 2, the formula text reads the
            // win amount, " X 2=", then the prize, and the multiplier node shows "X2".
            var multipliertext = this.BfSearch<BitmapTextNode>("multiplier_text");
            if (multipliertext != null)
            {
                multipliertext.TextRenderer.Text = $"X{multiplier}";
            }
            var progressivePrizeText = progressivePrize.ToCommaSeparatedString();
            this.BfSearch<BitmapTextNode>("totalwin_text").TextRenderer.Text =
                $"{progressivePrizeText}";
            this.BfSearch<BitmapTextNode>("formula_text").TextRenderer.Text =
                $"{winAmount.ToCommaSeparatedString()} X {multiplier}={progressivePrizeText}";

            return this;
        }
    }
}
