using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Denomination;

namespace TelmeRia.Slot.Slot.Slot219
{
    /// <summary>
    /// Slot 219's sticky animated icons of the regular game: slot 178's, on 219's denomination panel and engines.
    /// </summary>
    internal class Slot219RegularAnimationIconComponent : Slot178RegularAnimationIconComponent
    {
        public Slot219RegularAnimationIconComponent(IActivityReSpinDetector reSpinDetector, Slot178DenominationPanelComponent denominationPanel,
            Slot178SoundComponent soundComponent, int animEngineIndex, params int[] staticEngineIndexes)
            : base(reSpinDetector, denominationPanel, soundComponent, animEngineIndex, staticEngineIndexes)
        {
        }
    }
}
