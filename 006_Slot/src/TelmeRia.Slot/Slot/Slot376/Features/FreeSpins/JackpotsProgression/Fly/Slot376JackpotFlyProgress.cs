using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression.Fly
{
    /// <summary>
    /// The red free spins' jackpot progression filled by a revealed jackpot icon: its fly to the jackpot's progression.
    /// </summary>
    public class Slot376JackpotFlyProgress : ISlot376JackpotFlyProgress
    {
        private readonly ISlot376JackpotFlyProgressProcessor _processor;

        public Slot376JackpotFlyProgress(ISlot376JackpotFlyProgressProcessor processor)
        {
            _processor = processor;
        }

        public Task SetProgressAsync(int jackpotFlyId, Slot376ScatterUiControl scatterIcon, CancellationToken token)
        {
            return _processor.MoveProgressToAsync(jackpotFlyId, scatterIcon, token);
        }
    }
}
