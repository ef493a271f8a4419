/*
 * Holds the free-spins state machine, the spin response provider and the footer, and contains a
 * handler that updates the footer's free-spins counter from the current response.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Components;
using Monosyne.Events;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot390.Footer
{
    public class Slot390FreeSpinIndicatorComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine; 
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly ISpinStopFooter _footer;

        public Slot390FreeSpinIndicatorComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> spinResponseProvider, ISpinStopFooter footer)
        {
            _stateMachine = stateMachine;
            _spinResponseProvider = spinResponseProvider;
            _footer = footer;
        }

        /// <summary>
        /// Updates unless the previous response reported exactly zero current free spins. With no
        /// previous response the null-conditional yields null, which is not equal to 0, so the
        /// counter still updates. The values come from Current: for example previous 3 and current
        /// 2 of 10 display 2 of 10 along with the current multiplier.
        /// </summary>
        private void OnEnteringFreeSpins(Event obj)
        {
            if (_spinResponseProvider.Previous?.CurrentFreeSpins != 0)
            {
                _footer.SetFreeSpinsCounter(_spinResponseProvider.Current.CurrentFreeSpins,
                    _spinResponseProvider.Current.TotalFreeSpins, _spinResponseProvider.Current.IncreasingFreeSpinMultiplier);
            }
        }
    }
}
