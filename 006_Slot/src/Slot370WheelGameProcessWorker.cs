/*
 * Delegates the wheel bonus round to Slot370BonusWheelProcessor, passing the cancellation token
 * through and returning its task. The worker therefore finishes when bonus processing does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot370.Wheel;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370WheelGameProcessWorker: IWorker
    {
        private readonly Slot370BonusWheelProcessor _bonusProcessor;

        public Slot370WheelGameProcessWorker(Slot370BonusWheelProcessor bonusProcessor)
        {
            _bonusProcessor = bonusProcessor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _bonusProcessor.ProcessBonus(token);
        }
    }
}
