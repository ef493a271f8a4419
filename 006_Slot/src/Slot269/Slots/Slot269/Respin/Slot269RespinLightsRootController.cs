/*
 * Forwards respin light requests. A light is shown only when exactly one position is not sticky,
 * and that position is used as the light index.
 */
using TelmeRia.Slot.Slot.Slot253.Respin;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public class Slot269RespinLightsRootController : IRespinLightsController
    {
        private readonly ISlot269RespinLightsController _control;
        private readonly Slot269RespinLightsDataProvider _provider;

        public Slot269RespinLightsRootController(ISlot269RespinLightsController control, Slot269RespinLightsDataProvider provider)
        {
            _control = control;
            _provider = provider;
        }

        public void ShowLights()
        {
            var emptyPositions = _provider.GetEmptyPositions();

            // With zero or several free positions, ShowLights does nothing.
            if (emptyPositions.Count == 1)
            {
                _control.ShowLights(emptyPositions[0]);
            }
        }

        public void HideLights()
        {
            _control.HideLights();
        }
    }
}
