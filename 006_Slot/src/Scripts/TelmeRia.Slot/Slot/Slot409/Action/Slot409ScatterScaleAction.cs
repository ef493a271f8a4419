/*
 * Animates the entity at position (0, 0) of one reel engine: start its animation, wait
 * AnimationDelay, then stop it. Each step looks up the entity on its own, taking the stopped
 * entity and falling back to the force-stopped one.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Actions;

namespace TelmeRia.Slot.Slot.Slot409.Action
{
    public class Slot409ScatterScaleAction : TelmeRia.Core.Actions.BaseAction
    {
        private const int AnimationDelay = 1500;

        private readonly TelmeRia.Core.IReelEngine _engine;

        public Slot409ScatterScaleAction(TelmeRia.Core.IReelEngine engine)
        {
            _engine = engine;
        }

        protected override AbstractIntervalAction Build()
        {
            return new SeriesAction(new List<AbstractIntervalAction>
            {
                StartAnimationOnIcon(),
                new DelayAction(AnimationDelay),
                StopAnimationOnIcon()
            });
        }

        private AbstractIntervalAction StartAnimationOnIcon()
        {
            return new FuncIntervalAction(() =>
            {
                // If the engine is null, or neither lookup finds an entity, entity stays null and
                // this step returns without animating; StopAnimationOnIcon does the same.
                var entity = _engine?.GetStopedEntity(0, 0) ?? _engine?.GetForceStopedEntity(0, 0);
                if (entity == null) return;

                _engine.StartAnimation(entity, string.Empty, null);
            }, true);
        }

        private AbstractIntervalAction StopAnimationOnIcon()
        {
            return new FuncIntervalAction(() =>
            {
                var entity = _engine?.GetStopedEntity(0, 0) ?? _engine?.GetForceStopedEntity(0, 0);
                if (entity == null) return;

                _engine.StopAnimation(entity, string.Empty);
            }, true);
        }
    }
}
