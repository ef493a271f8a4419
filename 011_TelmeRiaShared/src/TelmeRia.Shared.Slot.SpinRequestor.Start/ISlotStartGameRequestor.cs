/*
 * Sends the start game request and awaits its response, with no cancellation token.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.SpinRequestor.Start
{
    public interface ISlotStartGameRequestor
    {
        Task<StartGameResponse> DoStart();
    }
}
