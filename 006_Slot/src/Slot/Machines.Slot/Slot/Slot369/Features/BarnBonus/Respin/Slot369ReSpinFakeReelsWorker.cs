/*
 * Worker that sends a Slot369HeftyHenEvent and then returns the fake reel animation task from
 * Slot369FakeReelController.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.Features.Bonus.FakeReel;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Respin
{
    public class Slot369ReSpinFakeReelsWorker : IWorker
    {
        private Slot369FakeReelController _fakeReelsAnimation;
        private IEventAggregator _eventAggregator;

        public Slot369ReSpinFakeReelsWorker(
            Slot369FakeReelController fakeReelsAnimation,
            IEventAggregator eventAggregator)
        {
            _fakeReelsAnimation = fakeReelsAnimation;
            _eventAggregator = eventAggregator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The event is sent before the animation is started, and the worker's task is the
            // animation's task.
            _eventAggregator.SendMessage(new Slot369HeftyHenEvent());
            return _fakeReelsAnimation.ShowFakeReelsAsync(token);
        }
    }
}
