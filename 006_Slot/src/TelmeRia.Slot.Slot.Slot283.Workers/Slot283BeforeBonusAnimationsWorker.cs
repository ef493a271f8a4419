/*
 * Worker that plays the flight animation of the diamond sticky objects before a bonus. It loads
 * the objects, builds one interval action from them, and runs that action on the frame pulse. If
 * the token was cancelled, it resets the objects. Finally it sends a zero win message.
 */
using System.Threading;
using System.Threading.Tasks;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot283.Animations;
using TelmeRia.Slot.Slot.Slot283.Bonus;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot283.Workers
{
    public class Slot283BeforeBonusAnimationsWorker : IWorker
    {
        private readonly Slot283DiamondObjectLoader _objectLoader;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot283BeforeBonusAnimationController _animationController;
        private readonly IFramePulse _framePulse;

        public Slot283BeforeBonusAnimationsWorker(
            Slot283DiamondObjectLoader objectLoader,
            IEventAggregator eventAggregator,
            Slot283BeforeBonusAnimationController animationController,
            IFramePulse framePulse)
        {
            _objectLoader = objectLoader;
            _eventAggregator = eventAggregator;
            _animationController = animationController;
            _framePulse = framePulse;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // DiamondObjects animation
            var objects = await _objectLoader.LoadStickyObjectsAsync<Slot283DiamondObjectUiControl>().WithCancellation(token);
            // The animation controller builds the action from exactly the objects that were just
            // loaded. The same controller later resets them.
            AbstractIntervalAction startFlyAnimation = _animationController.GetStartFlyAnimation(objects);
            // The action's progress is driven by the frame pulse, and the await ends when the
            // action finishes or the token cancels it.
            await _framePulse.StartActionSafeAsync(startFlyAnimation, token);
            // After a cancelled run the objects may be left partway through the flight.
            // ResetObjects puts them back.
            if (token.IsCancellationRequested)
            {
                _animationController.ResetObjects();
            }

            // This message is sent both after a completed run and after a cancelled one, with both
            // amounts set to 0.
            _eventAggregator.SendMessage(new Win(0, 0));
        }
    }
}
