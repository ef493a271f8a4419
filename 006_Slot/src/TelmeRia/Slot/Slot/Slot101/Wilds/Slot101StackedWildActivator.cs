/*
 * Builds a timed animation for one reel whose stopped icons are being highlighted. Load takes the
 * "wild_stop" sound, and Initialize stores the engine and its drawable index; both must run before
 * Activate. Activate gives each force-stopped entity its own sequence: wait, set the drawable to
 * 19 plus the row offset, restart its animation, hold for 700 ms, restore the old drawable, and
 * stop the animation. These sequences run in parallel, wrapped in sound stop, play and stop.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot101.Wilds
{
    internal class Slot101StackedWildActivator
    {
        private SoundPlayerNode _sound;
        private ReelEngine _reelEngine;
        private Monosyne.Entities.Index _drawIndex;

        public void Load(ContainerNode scene)
        {
            _sound = scene.FindById<AbstractNode>("wild_stop").ExtractSound();
        }

        public void Initialize(ReelEngine reelEngine)
        {
             _reelEngine = reelEngine;
             _drawIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
        }

        public AbstractIntervalAction Activate(int reel)
        {
            var actions = new List<AbstractIntervalAction>();
            // Walks from the bottom row up, so the offset starts at 0 for the bottom row. Example:
            // with LineCount 4, row 3 starts at once with drawable 19, and row 0 waits 300 ms and
            // uses drawable 22.
            for (var i = _reelEngine.ReelConfig.LineCount - 1; i >= 0; i--)
            {
                var entity = _reelEngine.GetForceStopedEntity(reel, i);

                if (entity != null)
                {
                    // Read before the sequence changes it, so the last steps can put the entity's
                    // own drawable back.
                    var draw = entity.Get<int>(_drawIndex);
                    var index = _reelEngine.ReelConfig.LineCount - i - 1;
                    var action = new SequenceInterval(
                        new EmptyIntervalAction(index*100),
                        new FuncIntervalAction(() => entity.Set(_drawIndex, 19 + index)),
                        new FuncIntervalAction(() => _reelEngine.StopAnimation(entity)),
                        new FuncIntervalAction(() => _reelEngine.StartAnimation(entity)),
                        new EmptyIntervalAction(700),
                        new FuncIntervalAction(() => entity.Set(_drawIndex, draw)),
                        new FuncIntervalAction(() => _reelEngine.StopAnimation(entity)));
                    actions.Add(action);
                }
            }

            if (actions.Count > 0)
            {
                // Stopping before playing makes the sound start again from the beginning even if
                // it is still playing from an earlier reel.
                return new SequenceInterval(TelmeRia.Core.BaseGame.ActionPlans.Sounds.Stop(_sound),
                    TelmeRia.Core.BaseGame.ActionPlans.Sounds.Play(_sound),
                    new ParallelInterval(actions), 
                    TelmeRia.Core.BaseGame.ActionPlans.Sounds.Stop(_sound));
            }
            // An empty action of zero length lets the caller start an activator the same way
            // whether or not any entity was found.
            return new EmptyIntervalAction(0);
        }

        public void StopSound()
        {
            _sound.Stop();
        }
    }
}
