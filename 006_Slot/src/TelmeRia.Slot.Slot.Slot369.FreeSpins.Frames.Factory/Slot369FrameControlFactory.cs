/*
 * Creates frame and win-frame UI controls through the shared slot control factory, and wraps each
 * task so that awaiting it also stops when the token is cancelled.
 */
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;
using Core.Utils;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using static Slots.Common.Helpers.TaskHelpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Factory
{
    public class Slot369FrameControlFactory : ISlot369FrameControlFactory
    {
        readonly ISlotUiControlFactory _controlFactory;

        public Slot369FrameControlFactory(ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        public Task<Slot369FrameControl> CreateFrameAsync(CancellationToken token)
        {
            // The same token goes both to creation and to WithCancellation, so cancellation
            // affects the creation and also the wait on it.
            return _controlFactory.CreateAndInitializeAsync<Slot369FrameControl>(token).WithCancellation(token);
        }

        public Task<Slot369WinFrameControl> CreateWinFrameAsync(int level, CancellationToken token)
        {
            // The level is passed as an extra initialization argument, which lets each win frame
            // be built for its own level.
            return _controlFactory.CreateAndInitializeAsync<Slot369WinFrameControl>(token,level).WithCancellation(token);
        }
    }
}
