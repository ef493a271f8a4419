/*
 * Applies one velocity change to every reel after a given one. When the built action runs, it
 * walks the reel indices above the start reel and gives each the same velocity and duration.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    internal class ChangeVelocityFromReelAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly int _startReelId;
        private readonly Vector2D _velocity;
        private readonly int _duration;

        internal ChangeVelocityFromReelAction(IReelEngine engine, int startReelId, Vector2D velocity, int duration)
        {
            _engine = engine;
            _startReelId = startReelId;
            _velocity = velocity;
            _duration = duration;
        }

        protected override AbstractIntervalAction Build()
        {
            return new FuncIntervalAction(() =>
            {
                // The loop starts at startReelId + 1, so the start reel itself is untouched. With
                // 5 reels and a start of 2, reels 3 and 4 change; with the last reel as start, the
                // loop does nothing.
                for (int i = _startReelId + 1; i < _engine.ReelConfig.ReelCount; i++)
                {
                    _engine.ChangeVelocity(i, _velocity, _duration);
                }
            });
        }
    }
}
