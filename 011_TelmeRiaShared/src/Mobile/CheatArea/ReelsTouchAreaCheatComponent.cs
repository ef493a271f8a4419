/*
 * Connects the shared touch area to the cheat processor. After synchronizing the processor, it
 * takes the area from TouchAreaHolder and sends each reported reel index to ProcessAsync.
 * CheatReelEvent messages take the same path, while CheatNameEvent only stores the name on the
 * area. TouchAreaHolder must already hold an area when InitializeAsync runs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.CheatArea.Processor;
using TelmeRia.Slot.CheatArea.Area;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.CheatArea.Component
{
    public class ReelsTouchAreaCheatComponent : SlotComponent, IListener<CheatNameEvent>, IListener<CheatReelEvent>
    {
        private readonly ICheatProcessor _cheatProcessor;
        private readonly IEventAggregator _eventAggregator;
        private readonly TouchAreaHolder _touchAreaHolder;
        
        private AbstractTouchArea _touchArea;

        public ReelsTouchAreaCheatComponent(IEventAggregator eventAggregator, TouchAreaHolder touchAreaHolder, 
            ICheatProcessor cheatProcessor)
        {
            _eventAggregator = eventAggregator;
            _touchAreaHolder = touchAreaHolder;
            _cheatProcessor = cheatProcessor;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            // Synchronization finishes before the Cheat handler is attached, so no touch reaches
            // the processor earlier.
            await _cheatProcessor.SynchronizeAsync();

            _touchArea = _touchAreaHolder.TouchArea;
            _touchArea.Cheat += OnCheat;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();

            _eventAggregator.AddListener(this);
        }
        
        public override void Unsubscribe()
        {
            if (_touchArea != null)
            {
                _touchArea.Cheat -= OnCheat;
            }

            _eventAggregator.RemoveListener(this);
            
            base.Unsubscribe();
        }
        
        /// <summary>
        /// Because this is async void, callers return without waiting for ProcessAsync to finish.
        /// </summary>
        private async void OnCheat(int reel)
        {
            await _cheatProcessor.ProcessAsync(reel);
        }

        public void Handle(CheatReelEvent message)
        {
            OnCheat(message.ReelId);    
        }

        public void Handle(CheatNameEvent message)
        {
            // The name is ignored until InitializeAsync has set the area.
            if (_touchArea != null)
            {
                _touchArea.LastCheat = message.CheatName;
            }
        }
    }
}
