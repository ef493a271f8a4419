/*
 * Sends the scatter game request for an int selection and awaits a ScatterResponse, and the
 * request can be cancelled by token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame
{
    public interface ISlot277ScatterGameRequestor
    {
        Task<ScatterResponse> DoScatterGameRequestAsync(int selection, CancellationToken token);
    }
}
