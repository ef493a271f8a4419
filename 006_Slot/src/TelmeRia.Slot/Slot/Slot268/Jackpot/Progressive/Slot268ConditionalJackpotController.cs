/*
 * Chooses, on each call, which of the two injected progress controllers runs. The choice follows
 * the denomination controller's IsDenominationEnabled flag at that moment: the first controller
 * runs when the flag is set, the second when it is clear.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Denomination;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive
{
    /// <summary>The jackpots' progress as the denomination allows: progressive when enabled, else the tooltip's.</summary>
    public class Slot268ConditionalJackpotController : ISlot268JackpotProgressiveController
    {
        private readonly ISlot268JackpotProgressiveController _progressiveController;
        private readonly ISlot268JackpotProgressiveController _tooltipController;
        private readonly IDenominationController _denominationController;

        public Slot268ConditionalJackpotController(ISlot268JackpotProgressiveController progressiveController,
            ISlot268JackpotProgressiveController tooltipController, IDenominationController denominationController)
        {
            _progressiveController = progressiveController;
            _tooltipController = tooltipController;
            _denominationController = denominationController;
        }

        public Task UpdateProgressAsync(CancellationToken token)
        {
            // The flag is read on every call rather than once in the constructor. A bet change
            // between two "Jackpot" state entries therefore switches which controller handles the
            // next entry.
            return _denominationController.IsDenominationEnabled
                ? _progressiveController.UpdateProgressAsync(token)
                : _tooltipController.UpdateProgressAsync(token);
        }
    }
}
