/*
 * Sets progress for a jackpot fly id using a scatter icon control, asynchronously and with a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression.Fly
{
    public interface ISlot376JackpotFlyProgress
    {
        public Task SetProgressAsync(int jackpotFlyId, Slot376ScatterUiControl scatterIcon, CancellationToken token);
    }
}
