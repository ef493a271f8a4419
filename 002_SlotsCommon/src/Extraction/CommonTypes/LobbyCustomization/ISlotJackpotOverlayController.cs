/*
 * A slot overlay that also accepts a jackpot prize pool amount as a double.
 */
namespace Slots.Common.LobbyCustomization {
    public interface ISlotJackpotOverlayController : ISlotOverlayController {
        void SetJackpotPrizePool(double amount);
    }
}
