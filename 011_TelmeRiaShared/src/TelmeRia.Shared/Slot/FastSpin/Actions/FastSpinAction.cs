/*
 * Interval action for a fast spin start. Build queues an instant start for each reel, then waits
 * for the slot to accelerate, all in one sequence. Speed is multiplied by the time scale and
 * acceleration time is divided by it.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions.Spin;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.FastSpin.Actions
{
    /// <summary>
    /// Starts all the reels at once, their speed times the fast spin time scale and their acceleration that much
    /// shorter, and waits until the slot is accelerated.
    /// </summary>
    public class FastSpinAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly ISpinConfig _spinConfig;
        private readonly int _timeScale;

        public FastSpinAction(IReelEngine engine, ISpinConfig spinConfig, int timeScale)
        {
            _engine = engine;
            _spinConfig = spinConfig;
            // A time scale of 0 or below becomes 1, so the speed is never zeroed or reversed and
            // the division below is never by zero.
            _timeScale = timeScale > 0 ? timeScale : 1;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();

            for (var i = 0; i < _engine.ReelConfig.ReelCount; i++)
            {
                // The index is passed as the Spin method's parameter, so each closure keeps its
                // own reel number and not the final loop value.
                actions.Add(Spin(i));
            }

            actions.Add(new WaitForSlotAccelerated(_engine));

            return new SequenceInterval(actions);
        }

        private AbstractIntervalAction Spin(int reel)
        {
            return new FuncIntervalAction(() =>
            {
                // With SpinSpeed 10, a time scale of 3 and direction -1, the velocity is (0, -30),
                // and an acceleration of 300 shrinks to 100.
                _engine.Start(reel, new Vector2D(0, _spinConfig.SpinSpeed * _timeScale * GetDirection(reel)),
                    _spinConfig.AccelerationDuration / _timeScale);
            }, true);
        }

        private int GetDirection(int reel)
        {
            var directions = _spinConfig.Directions;
            // A missing direction array, a reel past its end, or a 0 entry all give 1.
            return directions != null && reel < directions.Length && directions[reel] != 0 ? directions[reel] : 1;
        }
    }
}
