/*
 * Wraps a one-off engine update so it can sit in an action sequence. When the built action runs,
 * it sets the max-velocity component of each entity cached for one reel to a fixed vector.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.EntityTools;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Actions.Stop
{
    public class ChangeMaxVelocityForReelAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly int _reelId;
        private readonly Vector2D _velocity;

        public ChangeMaxVelocityForReelAction(IReelEngine engine, int reelId, Vector2D velocity)
        {
            _engine = engine;
            _reelId = reelId;
            _velocity = velocity;
        }

        protected override AbstractIntervalAction Build()
        {
            return new FuncIntervalAction(() =>
            {
                // Only entities in the reel's cache at the moment the action runs get the new cap.
                // The vector is captured at construction, so every run applies the same value.
                _engine.EntityCache[_reelId].ForEach(e => { e.Set(_engine.EntityComponents.MaxVelocity, _velocity); });
            });
        }
    }
}
