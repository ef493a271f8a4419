/*
 * Turns the active spin response into a free-spins scatter when a FreeSpinsStart message arrives
 * after a bonus. It adds the awarded spins, sets the mode and scatter fields, updates the footer
 * counter and then adds to the total. The response is changed in place, so later readers of the
 * same object see the new counts.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.Bonus.AfterBonus
{
    public class DefaultFreeSpinsAfterBonusComponent : ListenerSlotComponent, IListener<AfterBonusEvent.FreeSpinsStart>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ISpinStopFooter _spinStopFooter;

        public DefaultFreeSpinsAfterBonusComponent(IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameResponseProvider, ISpinStopFooter spinStopFooter)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _spinStopFooter = spinStopFooter;
        }
        
        public void Handle(AfterBonusEvent.FreeSpinsStart message)
        {
            // With no current spin response, the spin response inside the start-game response is
            // used instead.
            var response = _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;
            
            response.FreeSpins.Count += message.CurrentFreeSpins;
            
            response.freeSpinModeId = message.FreeSpinsModeId;
            response.IsScatter = true;
            response.ScatterType = "FREE_SPINS";
            
            // The footer is updated before TotalFreeSpins is incremented. With Count 0, Total 5
            // and a message of (10, 10), it shows 10 and 5, and the total then becomes 15.
            _spinStopFooter.SetFreeSpinsCounter(response.FreeSpins.Count, response.TotalFreeSpins);
            _spinStopFooter.SetFreeSpinMode(false);
            response.TotalFreeSpins += message.TotalFreeSpins;
        }
    }
}
