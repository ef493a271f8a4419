/*
 * Builds the DTO for the scatter mini-game popup. The free-spins count is always the constant 10.
 * The prize is the value of the first free-spins info feature in the current response, cast to
 * long.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot293.Scatter
{
    public class Slot293ScatterGamePopupDataProvider
    {
        private const int DefaultFreeSpinsCount = 10;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot293ScatterGamePopupDataProvider(
            IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        
        public Slot293ScatterGamePopupDto GetData()
        {
            // A missing or empty feature list gives a prize of 0.
            return new Slot293ScatterGamePopupDto
            {
                FreeSpinsCount = DefaultFreeSpinsCount,
                ScatterPrize = (long) (_responseProvider.Current.GetFreeSpinsInfoFeature()?.FirstOrDefault()?.value ?? 0) 
            };
        }
    }
}
