/*
 * Builds the spin sequence for the reels the hold-scatter feature is not holding, then waits for
 * the engine to report that the slot has accelerated. The reels are started one after another,
 * each after the configured start delay, in reel index order.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Spin;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat.Actions
{
    internal class Slot317SpinAction : BaseAction
    {
        private readonly ReelEngine _engine;
        private readonly ISpinConfig _spinConfig;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;

        public Slot317SpinAction(ReelEngine engine, ISpinConfig spinConfig,
            Slot317HoldScatFeatureController holdScatFeatureController)
        {
            _engine = engine;
            _spinConfig = spinConfig;
            _holdScatFeatureController = holdScatFeatureController;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();

            for (var i = 0; i < _engine.InternalConfig.ReelCount; i++)
            {
                // A held reel gets neither a delay nor a start, so it stays where it is while the
                // other reels spin.
                if (!_holdScatFeatureController.IsActiveForReel(i))
                {
                    actions.Add(new DelayAction(_spinConfig.SpinStartDelay));
                    actions.Add(Spin(i));
                }
            }

            // This is added even when every reel is held, so the sequence still waits on the
            // engine.
            actions.Add(new WaitForSlotAccelerated(_engine));

            return new SequenceInterval(actions);
        }

        private AbstractIntervalAction Spin(int reel)
        {
            // The start is wrapped in an action so it runs when the sequence reaches it rather
            // than when Build runs. The speed is SpinSpeed times the reel's direction entry, so a
            // speed of 1000 with direction -1 gives a velocity of (0, -1000).
            return new Monosyne.Actions.FuncIntervalAction(() =>
            {
                _engine.Start(reel,
                    new Vector2D(0, (float) (_spinConfig.SpinSpeed * _spinConfig.Directions[reel])),
                    _spinConfig.AccelerationDuration);
            }, true);
        }
    }
}
