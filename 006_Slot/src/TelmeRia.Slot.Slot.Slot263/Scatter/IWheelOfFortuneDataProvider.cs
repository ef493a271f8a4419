/*
 * Asynchronously supplies a ScatterResponse from the ReelNetAPI model.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    internal interface IWheelOfFortuneDataProvider
    {
        Task<ScatterResponse> GetResponseAsync();
    }
}
