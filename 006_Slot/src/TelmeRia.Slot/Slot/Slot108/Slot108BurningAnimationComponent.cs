/*
 * After the reels stop, starts the animation of every visible burning wild at once: Run scans the
 * current response's view reels for the configured icon ids and plays the start actions in
 * parallel on the stopped entities, through a runner activator bound to the scene and the load's
 * cancellation token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot108
{
    /// <summary>After the stop, the burning wilds on the reels play their animation (as Texas Oil's surprise wilds run).</summary>
    class Slot108BurningAnimationComponent : SlotComponent, IRunnerComponent
    {
        private readonly List<int> _burningWildIconIds;
        private BaseReelsGame _reelsGame;
        private RunnerActionActivator _actionActivator;

        public Slot108BurningAnimationComponent(IEnumerable<int> burningWildIconIds)
        {
            _burningWildIconIds = burningWildIconIds.ToList();
        }

        public override void Load(LoadContext context)
        {
            _reelsGame = context.ReelsGame;
            _actionActivator = new RunnerActionActivator(context.Scene, context.CancellationTokenSource.Token);
        }

        public void Run(Awaiter<bool> awaiter)
        {
            var viewReels = CurrentResponse?.ViewReels;
            // Nothing runs without a response or while an earlier run's animation is still marked
            // started, so a second call does not stack actions.
            if (viewReels == null || _actionActivator.IsAnimationStarted)
            {
                return;
            }

            var engine = _reelsGame.ReelEngine;
            var actions = new List<AbstractIntervalAction>();
            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                for (var row = 0; row < viewReels[reel].Count; row++)
                {
                    if (_burningWildIconIds.Contains(viewReels[reel][row]))
                    {
                        // The entity is captured now, while the stopped reels are scanned; its
                        // animation starts later, when the action runs.
                        var entity = engine.GetStopedEntity(reel, row);
                        actions.Add(new FuncIntervalAction(() => engine.StartAnimation(entity, string.Empty)));
                    }
                }
            }

            // With no burning wild visible the activator is not started and the awaiter is not
            // passed on.
            if (actions.Count > 0)
            {
                _actionActivator.Start(new ParallelInterval(actions), awaiter);
            }
        }
    }
}
