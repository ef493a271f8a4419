using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot252.RespinAnimation
{
    /// <summary>
    /// The respins animations of slot 252 that the other respins parts ask for.
    /// </summary>
    public interface ISlot252RespinAnimationController
    {
        /// <summary>Shows the mega jackpot win when the respins won it.</summary>
        Task TryToShowMegaJackpotWinAsync();
    }
}
