/*
 * Fills the free spins widget from a benefit: the bet goes in as comma-separated text and the spin
 * amount as a number.
 */
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.MachinePurchase;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.MachineFeatures
{
    public partial class MachineFeaturesFreeSpinsWidget
    {
        /// <summary>
        /// Overwrites both texts on each call, so the widget shows the last benefit passed in.
        /// </summary>
        public void RenderBenefit(MachineFreeSpinsBenefitInfo benefit)
        {
            _coinsText.TextRenderer.Text = benefit.BetValue.ToCommaSeparatedString();
            _fsText.TextRenderer.Number = benefit.SpinAmount;
        }
    }
}
