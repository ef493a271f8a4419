using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot111
{
    /// <summary>
    /// Slot111's spin answers as its older reels game (Slot111ReelsGame) played them: a spin whose regular spin
    /// progressive reaches its bonus checkpoint starts the progressive bonus, and the spin that follows the last free
    /// spin shows no win lines again.
    /// </summary>
    public class Slot111SpinResponseModifier : ISpinResponseModifier
    {
        private SpinResponse _previous;

        public void Modify(SpinResponse response)
        {
            if (Slot111Helper.IsProgressiveGameReceived(response.ProgressiveStates as List<ProgressiveState>))
            {
                response.IsBonus = true;
            }

            if (response.CurrentFreeSpins == 0 && _previous != null && _previous.CurrentFreeSpins == 1)
            {
                response.WinLines = new List<Line>();
            }

            _previous = response;
        }
    }
}
