/*
 * Sends a scatter selection as an int and returns a ScatterResponse asynchronously; the Obsolete
 * attribute makes each reference raise a build warning naming the interface to use instead.
 */
namespace TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter
{
    using TelmeRia.Core.ReelNetAPI.Model;
    using System.Threading.Tasks;
    using System;

    [Obsolete("Dont use this requestor. It uses delegate from LoadContext which is deprecated. Use TelmeRia.Shared.Slot.ScatterGameSelector.Requestor.IScatterGameRequestor instead.")]
    public interface IScatterGameRequestor
    {
        Task<ScatterResponse> SendScatterRequestAsync(int selection);
    }
}
