using TelmeRia.Slot.CheatArea.Area;
using Monosyne;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Shared.Slot.CheatArea.Factory
{
    /// <summary>The default touch area over the reels (ReelsTouchAreaComponent): a swipe spins, a touch picks the reel by its column. A machine's module registers its own factory where its reels differ.</summary>
    public class TouchAreaFactory : ITouchAreaFactory
    {
        private readonly Game _game;
        private readonly IReelsConfig _reelsConfig;
        private readonly IEventAggregator _eventAggregator;

        public TouchAreaFactory(Game game, IReelsConfig reelsConfig, IEventAggregator eventAggregator)
        {
            _game = game;
            _reelsConfig = reelsConfig;
            _eventAggregator = eventAggregator;
        }

        public AbstractTouchArea GetCheatArea()
        {
            return new TouchArea(_game, _reelsConfig, _eventAggregator);
        }
    }
}
