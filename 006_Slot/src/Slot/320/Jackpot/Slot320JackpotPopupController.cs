/*
 * Opens the jackpot popup through the machine popup manager. The manager runs a
 * Slot320JackpotPopupShowController with the given data and returns a task the caller can await,
 * and the token is passed through for cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    public class Slot320JackpotPopupController : ISlot320JackpotPopupController
    {
        private readonly IMachineOpenPopupManager _openPopupManager;

        public Slot320JackpotPopupController(IMachineOpenPopupManager openPopupManager)
        {
            _openPopupManager = openPopupManager;
        }

        public Task ShowPopupAsync(Slot320JackpotDto dto, CancellationToken token)
        {
            return _openPopupManager.OpenPopupAsync<Slot320JackpotPopupShowController, Slot320JackpotDto, Unit>(dto, token);
        }
    }
}
