/*
 * Restores the wheel's free-spins look during recovery. It calls FreeSpins on the wheel animation
 * provider inside a one-step interval action, which keeps the change on the frame-pulse animation
 * loop. The action is started through the safe start variant with the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370FreeSpinsRecoveryWorker : IWorker
    {
        private readonly IFramePulse _framePulse;

        private readonly ISlot370WheelAnimProvider _wheelAnimProvider;

        public Slot370FreeSpinsRecoveryWorker(IFramePulse framePulse, ISlot370WheelAnimProvider wheelAnimProvider)
        {
            _framePulse = framePulse;
            _wheelAnimProvider = wheelAnimProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            var action = new FuncIntervalAction(() =>
            {
                _wheelAnimProvider.FreeSpins();
            });

            return _framePulse.StartActionSafeAsync(action, token).WithCancellation(token);
        }
    }
}
