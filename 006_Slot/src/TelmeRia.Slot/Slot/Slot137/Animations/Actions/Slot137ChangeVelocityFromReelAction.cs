/*
 * Changes the velocity of the reel after the given one as a single immediate step. The constructor
 * stores reelId plus one, and Build skips the change when that index is beyond the last reel.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    /// <summary>
    /// Медленная прокрутка барабанов
    /// </summary>
    internal class Slot137ChangeVelocityFromReelAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly int _reelId;
        private readonly Vector2D _velocity;
        private readonly int _duration;

        public Slot137ChangeVelocityFromReelAction(IReelEngine engine, int reelId, Vector2D velocity, int duration)
        {
            _engine = engine;
            // Example: reelId 2 makes reel 3 change speed.
            _reelId = reelId + 1;
            _velocity = velocity;
            _duration = duration;
        }

        protected override AbstractIntervalAction Build()
        {
            // Example: with 5 reels, reelId 4 becomes 5, which fails the bound check, so the last
            // reel keeps its velocity.
            return new FuncIntervalAction(() =>
            {
                // последний барабан не тормозит 
                if (_reelId < _engine.ReelConfig.ReelCount)
                    _engine.ChangeVelocity(_reelId, _velocity, _duration);
            }, false);
        }
    }
}
