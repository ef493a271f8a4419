/*
 * Fetches state as an awaited spin response and also offers a StateReceived event that carries
 * spin responses.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.ReelNetAPI
{
    public interface IStateRequestHelper
    {
        event Action<SpinResponse> StateReceived;
        Task<SpinResponse> GetStateAsync();
    }
}
