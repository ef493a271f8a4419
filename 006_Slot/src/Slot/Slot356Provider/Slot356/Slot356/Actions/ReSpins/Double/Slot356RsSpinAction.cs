/*
 * Builds the respin start for one engine. If the engine's line is already full, it only waits one
 * second. Otherwise it starts each reel that has no icon held at its position, placing a start
 * delay before each one, and then waits until the engine reports acceleration. Both conditions are
 * found by name in the constructor, so those names must already be registered with the condition
 * provider when the action is created.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Spin;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double
{
    internal class Slot356RsSpinAction : BaseAction
    {
        private readonly int _engineIndex;
        private readonly IReelEngine _engine;
        private readonly TelmeRia.Core.BaseGame.Config.ISpinConfig _spinConfig;
        private readonly ICondition<int, int> _isIconExistsOnPosition;
        private readonly ICondition<int> _isLineFull;

        public Slot356RsSpinAction(
            int engineIndex,
            string isLineFullConditionName,
            string isIconExistsOnPositionConditionName,
            IConditionProvider conditionProvider,
            IReelEngine engine,
            TelmeRia.Core.BaseGame.Config.ISpinConfig spinConfig
        )
        {
            _engineIndex = engineIndex;
            _engine = engine;
            _spinConfig = spinConfig;
            _isIconExistsOnPosition = conditionProvider.GetCondition<ICondition<int, int>>(isIconExistsOnPositionConditionName);
            _isLineFull = conditionProvider.GetCondition<ICondition<int>>(isLineFullConditionName);
        }

        protected override AbstractIntervalAction Build()
        {
            // With nothing left to spin, a one-second empty interval stands in for the spin, so
            // the caller's sequence still gets an action with a duration.
            if (_isLineFull.IsSatisfied(_engineIndex))
            {
                return new EmptyIntervalAction(1f);
            }
            
            List<AbstractIntervalAction> resultActions = new List<AbstractIntervalAction>();
            // Delays run in sequence, so reels start one after another. With 5 reels and icons
            // held at reels 0 and 3, the sequence is delay, start 1, delay, start 2, delay, start
            // 4, then the wait for acceleration.
            for (int i = 0; i < _engine.InternalConfig.ReelCount; i++)
            {
                if (!_isIconExistsOnPosition.IsSatisfied(_engineIndex, i))
                {
                    resultActions.Add(new DelayAction((float) _spinConfig.SpinStartDelay));
                    resultActions.Add(Spin(i));
                }
            }
            // This wait is added even when every reel was skipped.
            resultActions.Add(new WaitForSlotAccelerated(_engine));
            return new SequenceInterval(resultActions);
        }

        private AbstractIntervalAction Spin(int reel)
        {
            // The start happens when the interval runs, not when Build is called. The velocity is
            // SpinSpeed times Directions[reel], so Directions needs an entry for every reel index
            // used.
            return new FuncIntervalAction(() =>
            {
                _engine.Start(reel, new Monosyne.Vector2D(0, (float) (_spinConfig.SpinSpeed * _spinConfig.Directions[reel])),
                    (float) _spinConfig.AccelerationDuration);
            }, true);
        }
    }
}
