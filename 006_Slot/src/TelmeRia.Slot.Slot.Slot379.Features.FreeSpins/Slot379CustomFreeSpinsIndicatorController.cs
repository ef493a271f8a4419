/*
 * Free spins indicator that switches the meter text between singular and plural wording before
 * passing the value to the base indicator.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins
{
    public class Slot379CustomFreeSpinsIndicatorController : CustomFreeSpinsIndicatorController
    {
        private readonly Slot379IndicatorController _indicatorController;

        public Slot379CustomFreeSpinsIndicatorController(IResponseProvider<SpinResponse> responseProvider, 
            ISlotSceneProvider slotSceneProvider, 
            ICustomFreeSpinsIndicatorConfig freeSpinsConfig,
            Slot379IndicatorController indicatorController) 
            : base(responseProvider, slotSceneProvider, freeSpinsConfig)
        {
            _indicatorController = indicatorController;
        }

        public override void UpdateIndicator(int value)
        {
            // Only exactly 1 selects singular; 0, negatives and anything above 1 select plural.
            if (value == 1)
                _indicatorController.SwitchTextToSingular();
            else
                _indicatorController.SwitchTextToPlural();
            base.UpdateIndicator(value);
        }
    }
}
