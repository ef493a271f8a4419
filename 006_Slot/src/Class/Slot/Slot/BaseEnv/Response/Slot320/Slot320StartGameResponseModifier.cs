/*
 * Prepares a start-game response by running the spin modifier on its embedded spin response and
 * then reversing the order of InitialReels.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;

namespace TelmeRia.Slot.Slot.Slot320.Response
{
    public class Slot320StartGameResponseModifier : IStartGameResponseModifier
    {
        private readonly ISpinResponseModifier _spinResponseModifier;

        public Slot320StartGameResponseModifier(ISpinResponseModifier spinResponseModifier)
        {
            _spinResponseModifier = spinResponseModifier;
        }

        public void Modify(StartGameResponse response)
        {
            _spinResponseModifier.Modify(response.SpinResponse);
            // Builds a new reversed list, so [A, B, C] becomes [C, B, A].
            response.InitialReels = response.InitialReels.Select(p => p).Reverse().ToList();
        }
    }
}
