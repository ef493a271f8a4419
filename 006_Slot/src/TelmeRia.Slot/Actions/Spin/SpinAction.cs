/*
 * Builds the reel start sequence: for each reel a delay and then a start call, run one after
 * another, closed by a wait on the engine's acceleration signal. Each start passes a vertical
 * velocity of SpinSpeed times the reel's direction, along with AccelerationDuration.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Spin
{
    /// <summary>
    /// Starts the engine's reels one after another (SpinStartDelay apart, each in its direction at SpinSpeed, speeding up
    /// for AccelerationDuration) and lasts until the reels are up to speed.
    /// </summary>
    public class SpinAction : BaseAction
    {
        protected readonly IReelEngine _engine;
        protected readonly ISpinConfig _spinConfig;

        public SpinAction(IReelEngine engine, ISpinConfig spinConfig)
        {
            _engine = engine;
            _spinConfig = spinConfig;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();

            // The delay comes before every start, the first one included. With SpinStartDelay 100
            // and five reels, reel 0 starts after 100 and reel 4 after 500.
            for (var i = 0; i < _engine.ReelConfig.ReelCount; i++)
            {
                actions.Add(new DelayAction(_spinConfig.SpinStartDelay));
                actions.Add(Spin(i));
            }

            actions.Add(new WaitForSlotAccelerated(_engine));

            return new SequenceInterval(actions);
        }

        protected AbstractIntervalAction Spin(int reel)
        {
            return new FuncIntervalAction(() =>
            {
                _engine.Start(reel, new Vector2D(0, _spinConfig.SpinSpeed * GetDirection(reel)), _spinConfig.AccelerationDuration);
            }, true);
        }

        private int GetDirection(int reel)
        {
            var directions = _spinConfig.Directions;
            // Falls back to 1 when Directions is null, too short, or holds 0 for the reel.
            // Directions {1, -1} on three reels gives 1, -1, 1.
            return directions != null && reel < directions.Length && directions[reel] != 0 ? directions[reel] : 1;
        }
    }
}
