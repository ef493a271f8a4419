using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot311.Progressive
{
    /// <summary>
    /// The puzzle progressive of slot 311 (the progressive state with the given id) in the current and the previous
    /// spin response. The states are the responses' own, so a progress set on them stays with the response.
    /// </summary>
    public class Slot311ProgressiveProvider : IResponseProvider<ProgressiveState>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly int _progressiveId;

        public Slot311ProgressiveProvider(IResponseProvider<SpinResponse> responseProvider, int progressiveId)
        {
            _responseProvider = responseProvider;
            _progressiveId = progressiveId;
        }

        public ProgressiveState Current => GetProgressiveState(_responseProvider.Current);

        public ProgressiveState Previous => GetProgressiveState(_responseProvider.Previous);

        private ProgressiveState GetProgressiveState(SpinResponse response)
        {
            var states = response?.ProgressiveStates?.OfType<ProgressiveState>() ?? Enumerable.Empty<ProgressiveState>();
            return states.FirstOrDefault(state => state.id == _progressiveId) ?? new ProgressiveState { id = _progressiveId };
        }
    }
}
