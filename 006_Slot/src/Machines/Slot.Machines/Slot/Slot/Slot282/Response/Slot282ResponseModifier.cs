/*
 * Adjusts a spin response: it adds the puzzle opening prize to the win, and on the spin that ends
 * free spins it replaces the win with the free-spins total.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.ReponseModifiers;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot282.Response
{
    public class Slot282ResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot282ResponseModifier(IStartGameResponseProvider startGameResponseProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            // First() throws if the response carries no progressive states.
            var progressiveState = current.ProgressiveStates.Cast<Slots.Common.API.Model.Machine.ProgressiveState>().First();
            if (progressiveState.checkpoints?.Count > 0)
            {
                progressiveState.betValue = progressiveState.checkpoints.First().averageBet;
                // Position within the current puzzle; for example, progress 7 with size 5 gives
                // index 2.
                var index = progressiveState.currentProgress % progressiveState.progressiveSize;
                // The prize is computed against the RANDOM_COLLECTIBLE state from the start-game
                // response, cast to long, and added only when positive.
                var progressPrize = (long)new PuzzleProgressCalculator(_startGameResponseProvider.Response.SpinResponse.ProgressiveStates
                    .Cast<Slots.Common.API.Model.Machine.ProgressiveState>().First(x => x.progressiveType == "RANDOM_COLLECTIBLE"))
                    .GetPuzzleOpeningPrizeValue(index, progressiveState);
                current.WinAmount += progressPrize > 0 ? progressPrize : 0;
            }

            // Free spins have just ended: the previous count was above zero and the current count
            // is zero.
            if (previous != null && previous.CurrentFreeSpins > 0 && current.CurrentFreeSpins == 0)
            {
                current.WinAmount = (long)current.FreeSpinsAmount;
            }
        }
    }
}
