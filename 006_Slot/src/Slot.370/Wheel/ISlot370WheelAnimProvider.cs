/*
 * Wheel and dog animation for slot 370. The state update, wilds and spin methods return interval
 * actions for the caller to run. Reset, FreeSpins and the two wheel switches return nothing and
 * take restore or free spin flags. JackpotButtonClickTaskAsync returns a cancellable task tied to
 * the jackpot button click.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    public interface ISlot370WheelAnimProvider
    {
        public AbstractIntervalAction UpdateDogState(int state, bool isStartGame);

        public AbstractIntervalAction UpdateWheelState(int state);

        public AbstractIntervalAction WildsAnimation();

        public void Reset(bool isFs);

        public void FreeSpins();

        public void SwitchToJackpotWheel(bool isRestore);

        public void SwitchToDefaultWheel(bool isRestore);

        public AbstractIntervalAction Spin();
        
        public Task JackpotButtonClickTaskAsync(CancellationToken token);
    }
}
