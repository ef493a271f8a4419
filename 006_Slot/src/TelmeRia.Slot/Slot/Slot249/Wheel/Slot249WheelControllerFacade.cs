using System.Collections.Generic;
using Monosyne;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using TelmeRia.Slot.Slot.Slot221.Wheel;
using TelmeRia.Slot.Wheel;

namespace TelmeRia.Slot.Slot.Slot249.Wheel
{
    /// <summary>
    /// Drives the bonus wheel of the current level: the Slot221 wheel on this slot's wheel popup.
    /// </summary>
    public class Slot249WheelControllerFacade : Slot221WheelControllerFacade
    {
        public Slot249WheelControllerFacade(IFramePulse framePulse, Slot249WheelConfig config, Slot249WheelUiControl scene,
            IWheelNameConvention nameConvention, Slot249WheelSectorSelector sectorSelector,
            IList<Slot221BonusPrizeMessage> prizes, IList<double> prizeValues, int level)
            : base(framePulse, config, scene, nameConvention, sectorSelector, prizes, prizeValues, level)
        {
        }
    }
}
