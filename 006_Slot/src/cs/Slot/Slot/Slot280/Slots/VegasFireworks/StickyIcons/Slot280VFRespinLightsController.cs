/*
 * Lights the single open cell during respins. It takes every grid position, removes the current
 * response's sticky indexes, and shows the light only when exactly one position is left. Hiding is
 * passed straight through to the control.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal class Slot280VFRespinLightsController : IRespinLightsController
    {
        private readonly ISlot269RespinLightsController _control;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly System.Collections.Generic.IList<int> _allPositions;

        public Slot280VFRespinLightsController(ISlot269RespinLightsController control, IResponseProvider<SpinResponse> responseProvider, ISlot280RegularConfig regularConfig)
        {
            _control = control;
            _responseProvider = responseProvider;

            // Positions run from 0 to ReelCount × LineCount − 1. For example, 5 reels by 3 lines
            // gives 0 to 14.
            _allPositions = Enumerable.Range(0, regularConfig.ReelCount * regularConfig.LineCount).ToList();
        }

        public void ShowLights()
        {
            // A null sticky list counts as no sticky cells. Nothing is then lit unless the whole
            // grid is a single cell.
            var stickyIndexes = _responseProvider.Current.StickyIndexes ?? new System.Collections.Generic.List<int>();
            var nonStickyIndexes = _allPositions.Except(stickyIndexes).ToList();
            if (nonStickyIndexes.Count == 1)
            {
                _control.ShowLights(nonStickyIndexes.First());
            }
        }

        public void HideLights()
        {
            _control.HideLights();
        }
    }
}
