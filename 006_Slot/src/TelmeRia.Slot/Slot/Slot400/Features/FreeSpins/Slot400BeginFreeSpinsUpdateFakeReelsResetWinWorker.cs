using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot400.Features.FreeSpins
{
    /// <summary>
    /// At the start of slot 400's free spins: puts the free spins' fake reels on and resets the win box.
    /// </summary>
    public class Slot400BeginFreeSpinsUpdateFakeReelsResetWinWorker : Slot336BeginFreeSpinsWinBoxResetWorker
    {
        public Slot400BeginFreeSpinsUpdateFakeReelsResetWinWorker(IFooterWinAmountController footerWinAmountController, IFakeReelsController fakeReelsController)
            : base(footerWinAmountController, fakeReelsController)
        {
        }
    }
}
