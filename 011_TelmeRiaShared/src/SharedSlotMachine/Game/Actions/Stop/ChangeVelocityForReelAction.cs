/*
 * Defers a velocity change for a single reel. The built interval action, when it runs, asks the
 * reel engine to change that reel's velocity over the given duration.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    public class ChangeVelocityForReelAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly int _reelId;
        private readonly Vector2D _velocity;
        private readonly int _duration;

        public ChangeVelocityForReelAction(IReelEngine engine, int reelId, Vector2D velocity, int duration)
        {
            _engine = engine;
            _reelId = reelId;
            _velocity = velocity;
            _duration = duration;
        }
        protected override AbstractIntervalAction Build()
        {
            return new FuncIntervalAction(() =>
            {
                // Reel, velocity and duration are all fixed at construction, so reusing the action
                // repeats exactly the same change.
                _engine.ChangeVelocity(_reelId,_velocity,_duration);
            });
        }
    }
}
