/*
 * Keeps the game, the reels config and the event aggregator from its constructor. Each
 * GetCheatArea call builds a new Slot159TouchArea from them, so every call gives a separate area
 * with the same dependencies.
 */
using TelmeRia.Shared.Slot.CheatArea.Factory;
using TelmeRia.Slot.CheatArea.Area;
using Monosyne;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot159.TouchArea
{
    public class Slot159TouchAreaFactory : ITouchAreaFactory
    {
        private readonly Game _game;
        private readonly IReelsConfig _reelsConfig;
        private readonly IEventAggregator _eventAggregator;

        public Slot159TouchAreaFactory(Game game, IReelsConfig reelsConfig, IEventAggregator eventAggregator)
        {
            _game = game;
            _reelsConfig = reelsConfig;
            _eventAggregator = eventAggregator;
        }

        public AbstractTouchArea GetCheatArea()
        {
            return new global::TelmeRia.Slot.Slot.Slot159.TouchArea.Slot159TouchArea(_game, _reelsConfig, _eventAggregator);
        }
    }
}
