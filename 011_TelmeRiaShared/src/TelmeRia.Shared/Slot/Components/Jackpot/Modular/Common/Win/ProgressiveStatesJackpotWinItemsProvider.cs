/*
 * Works out which jackpots the current spin won. For each jackpot's id it asks the current spin
 * response for that id's progressive state and keeps the jackpots whose state is filled.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Win
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
    using TelmeRia.Slot;
    using Slots.Common.API.Model.Machine;

    /// <summary>The jackpots won on the current spin: those whose progressive state of the spin response is filled.</summary>
    public class ProgressiveStatesJackpotWinItemsProvider : IJackpotWinItemsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;

        public ProgressiveStatesJackpotWinItemsProvider(IResponseProvider<SpinResponse> responseProvider, IJackpotTypeToIdMappingConfig toIdMappingConfig)
        {
            _responseProvider = responseProvider;
            _toIdMappingConfig = toIdMappingConfig;
        }

        public IList<JackpotWinItem> GetWonItems()
        {
            var response = _responseProvider.Current;

            // The mapping is read at every call, so entries changed in place count from the next
            // call on. An id with no progressive state in the response is left out. With no hits
            // the list is empty, and its order follows the mapping's enumeration.
            return _toIdMappingConfig.TypeToIdMapping
                .Where(pair => response.TryGetProgressiveState(pair.Value, out var state) && state.IsFilled())
                .Select(pair => new JackpotWinItem(pair.Key))
                .ToList();
        }
    }
}
