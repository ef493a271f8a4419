/*
 * Sends a scatter game selection as an int and awaits the scatter response; the token can cancel
 * the request.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Shared.Slot.ScatterGameSelector.Requestor
{
    public interface IScatterGameRequestor
    {
        Task<ScatterResponse> DoScatterGameRequestAsync(int selection, CancellationToken token);
    }
}
