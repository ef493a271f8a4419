/*
 * Base class for touchable scene widgets that turn a touch into a reel index and report it through
 * the Cheat event. Subclasses supply the geometry through GetReelIndex and their own setup through
 * InitializeAsync.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.CheatArea.Area
{
    public abstract partial class AbstractTouchArea : WidgetNode
    {
        protected readonly IEventAggregator _eventAggregator;
        
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event Action Swipe = () => { };
        public event Action LongTouch = () => { };
        public event Action<int> Cheat = (a) => { };
        
        public string LastCheat { get; set; }

        public abstract Task InitializeAsync();

        protected AbstractTouchArea(Game game, IEventAggregator eventAggregator) : base(game)
        {
            _eventAggregator = eventAggregator;
        }

        protected virtual void OnActivateCheat(int engine, Touch touch)
        {
            var reel = GetReelIndex(engine, touch);
            Cheat(reel);
        }
        
        protected abstract int GetReelIndex(int engine, Touch touch);
    }
}
