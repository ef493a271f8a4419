/*
 * Supplies the jackpots' progressive states from the newest response available, for the jackpots
 * state controller to display.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot
{
    /// <summary>The jackpots' progressive states: the last spin's, or the start response's before the first spin.</summary>
    public class Slot268JackpotDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot268JackpotDataProvider(IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public IList<ProgressiveState> GetProgressiveStates()
        {
            // The fallback order is the current spin response, then the start response's
            // SpinResponse, then an empty list. Before any response exists, callers get an empty
            // list to iterate instead of null. A null from GetProgressiveStates on a found
            // response also becomes the empty list.
            return (_responseProvider.Current ?? _startGameResponseProvider.Response?.SpinResponse)?.GetProgressiveStates() ?? new List<ProgressiveState>();
        }
    }
}
