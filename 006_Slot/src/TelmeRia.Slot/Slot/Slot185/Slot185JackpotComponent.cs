using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot185
{
    /// <summary>
    /// Slot185's jackpot panel: 179's, its jackpots counted on the machine's average bet (not the player's bet), here
    /// over the given count of lines.
    /// </summary>
    internal class Slot185JackpotComponent : Slot179.Slot179JackpotComponent
    {
        private readonly int _linesCount;

        public Slot185JackpotComponent(
            IList<int> jackpotProgressiveIds,
            IJackpotConfig slotConfig,
            IGameStateMachine<SpinResponse> stateMachine,
            int linesCount) : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
            _linesCount = linesCount;
        }

        protected override double GetBet()
        {
            return _averageBet * _linesCount;
        }
    }
}
