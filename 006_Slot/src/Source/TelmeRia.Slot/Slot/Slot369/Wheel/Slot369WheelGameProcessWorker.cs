/*
 * Runs the wheel bonus as a worker step. DoWorkAsync forwards the token to ProcessWheelBonus and
 * returns its task, so the step lasts for the whole bonus round.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading.Tasks;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot369.Wheel
{
    public class Slot369WheelGameProcessWorker : IWorker
    {
        private Slot369WheelGameProcessor _wheelController;

        public Slot369WheelGameProcessWorker(Slot369WheelGameProcessor wheelController)
        {
            _wheelController = wheelController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _wheelController.ProcessWheelBonus(token);
        }
    }
}
