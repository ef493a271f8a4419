/*
 * Plays a looping animation on every icon that sits on a winning line of the current spin, holds
 * it for a fixed delay and then stops it. Icon indexes from the response's win lines become reel
 * and line pairs, each pair becomes a start and a stop action on the reel engine chosen for its
 * reel, and everything runs as one series on the frame pulse. Entities are looked up only when
 * each action runs, and a missing one is skipped.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Model.Icons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot409.Model;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Profiling;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot409.Action.Animation
{
    public class Slot409IconAnimationController
    {
        /// <summary>
        /// Delay between starting and stopping the animations, placed once in the series so all
        /// icons share it.
        /// </summary>
        private const int AnimationDelay = 3000;

        private readonly Slot409ParamsConfig _paramsConfig;
        private readonly Slot409ReelEnginesConfig _reelEnginesConfig;
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinResponseProvider;
        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _reelEngines;

        public Slot409IconAnimationController(Slot409ParamsConfig paramsConfig, Slot409ReelEnginesConfig reelEnginesConfig, IResponseProvider<Slot409MaasSpinModel> spinResponseProvider, IFramePulse framePulse, IMultiReelEngine reelEngines)
        {
            _paramsConfig = paramsConfig;
            _reelEnginesConfig = reelEnginesConfig;
            _spinResponseProvider = spinResponseProvider;
            _framePulse = framePulse;
            _reelEngines = reelEngines;
        }
        
        public Task PlayIconsAnimationAsync(CancellationToken token)
        {
            List<Line> lines = _spinResponseProvider.Current.WinLines;

            List<Slot409IconModel> icons = new List<Slot409IconModel>();
            List<AbstractIntervalAction> startActions = new List<AbstractIntervalAction>();
            List<AbstractIntervalAction> stopActions = new List<AbstractIntervalAction>();
            
            foreach (Line line in lines)
            {
                foreach (int iconIndex in line.IconsIndexes)
                {
                    int reel = iconIndex % _paramsConfig.ReelCount;
                    int engine = _reelEnginesConfig.FreeSpinBigIconEngineReelIndexes.Contains(reel) ? 0 : iconIndex / _paramsConfig.ReelCount;
                    // A pair is not added again when the list already holds an equal model, as
                    // judged by Slot409IconModel's equality.
                    if (!icons.Contains(new Slot409IconModel(reel, engine)))
                    {
                        icons.Add(new Slot409IconModel(reel, engine));
                    }
                }
            }
            
            // No winning positions means no series is built and the returned task is already
            // complete.
            if (icons.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }
            
            foreach (Slot409IconModel icon in icons)
            {
                startActions.Add(StartAnimationOnIcon(icon.Reel, icon.Line));
                stopActions.Add(StopAnimationOnIcon(icon.Reel, icon.Line));
            }
            
            // Series order: every start, one shared delay, then every stop.
            startActions.Add(new DelayAction(AnimationDelay));
            startActions.AddRange(stopActions);

            SeriesAction seriesAction = new SeriesAction(startActions);
            return _framePulse.StartActionAsync(seriesAction, token).WithCancellation(token);
        }

        /// <summary>
        /// The engine is resolved now, the entity only when the action runs; GetForceStopedEntity
        /// is read at index 0 and the given line, and a null engine or entity makes the action do
        /// nothing.
        /// </summary>
        private AbstractIntervalAction StartAnimationOnIcon(int reel, int line)
        {
            ReelEngine engine = GetReelEngineByReel(reel);
            return new FuncIntervalAction(() =>
            {
                Entity entity = engine?.GetForceStopedEntity(0, line);
                if (entity == null) return;
                engine.StartAnimation(entity, "repeated");
            });
        }

        private AbstractIntervalAction StopAnimationOnIcon(int reel, int line)
        {
            ReelEngine engine = GetReelEngineByReel(reel);
            return new FuncIntervalAction(() =>
            {
                Entity entity = engine?.GetForceStopedEntity(0, line);
                if (entity == null) return;
                engine.StopAnimation(entity, "repeated");
            });
        }

        /// <summary>
        /// Reel 0 maps to engine 1, reel 4 to engine 2 and every other reel to engine 3; engine 0
        /// is never picked here.
        /// </summary>
        private ReelEngine GetReelEngineByReel(int reel)
        {
            return reel switch
            {
                0 => _reelEngines.ReelEngines[1],
                4 => _reelEngines.ReelEngines[2],
                _ => _reelEngines.ReelEngines[3]
            };
        }
    }
}
