using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.StartSlot;
using Slots.Common;

namespace TelmeRia.Slot.EnvironmentComponents
{
    /// <summary>
    /// The start-slot animation as the older machines register it: the scene's state (animStateName) is played once
    /// the slot has started (not in a bonus, scatter, free spins or re-spins); the slot's popups are told (on the game thread) it
    /// is open meanwhile, and unless blockTouchArea is off the reels' touch area is off while it plays.
    /// </summary>
    public class StartSlotAnimationComponent : StartSlotAnimationV3Component
    {
        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDispatcher _dispatcher;
        private readonly bool _blockTouchArea;

        public StartSlotAnimationComponent(ITouchAreaProvider touchAreaProvider, IEventAggregator eventAggregator,
            IDispatcher dispatcher, string animStateName = "anim", bool blockTouchArea = true)
            : base(touchAreaProvider, animStateName)
        {
            _touchAreaProvider = touchAreaProvider;
            _eventAggregator = eventAggregator;
            _dispatcher = dispatcher;
            _blockTouchArea = blockTouchArea;
        }

        protected override async Task ShowAnimationAsync()
        {
            _eventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>(ToGameThread);
            if (_blockTouchArea)
            {
                _touchAreaProvider.TouchArea.Active = false;
            }

            await PlayAnimationAsync(CancellationToken.None);

            _eventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>(ToGameThread);
            if (_blockTouchArea)
            {
                _touchAreaProvider.TouchArea.Active = true;
            }
        }

        private void ToGameThread(System.Action action) => _dispatcher.ToGameThread(action);
    }
}
