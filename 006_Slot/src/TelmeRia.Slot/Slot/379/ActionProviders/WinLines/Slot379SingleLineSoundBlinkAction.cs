/*
 * Extends SingleLineSoundBlinkAction so that animations start and stop on engines that
 * Slot355ReelEngineHelper looks up for each reel and line. Each engine found this way is queried
 * at position (0, 0), so every cell is handled as its own engine, and a cell with no stopped
 * entity is skipped silently. The work is wrapped in FuncIntervalAction, so it runs when the
 * action sequence reaches it.
 */
using Monosyne.Actions;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot355;
using Monosyne;
using Monosyne.Actions.Interval;
using Line = TelmeRia.Core.ReelNetAPI.Model.Line;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot379.ActionProviders.WinLines
{
    /// <summary>
    /// Same as <see cref="Slot355.Animations.Slot355SingleLineSoundBlinkAction"/> but with not winning jacks
    /// </summary>
    internal class Slot379SingleLineSoundBlinkAction : SingleLineSoundBlinkAction
    {
        private readonly Slot355ReelEngineHelper _reelEngineHelper;

        public Slot379SingleLineSoundBlinkAction(
            Slot355ReelEngineHelper reelEngineHelper,
            IReelEngine engine,
            IEnumerable<Line> winLines,
            AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons,
            AbstractIntervalAction noSoundAction = null,
            ILineModel lineModel = null,
            IReelsLinesObject lineRenderer = null,
            ISpinConfig config = null,
            string animation = null,
            string singleAnimName = null)
            : base(engine, winLines, animationData, wildIcons, noSoundAction, lineModel, lineRenderer, config,
                animation, singleAnimName)
        {
            _reelEngineHelper = reelEngineHelper;
        }

        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            // The lambda runs when the action executes, not when it is built, so the engine and
            // entity are looked up at that moment.
            return new FuncIntervalAction(() =>
            {
                var engine = _reelEngineHelper.GetEngine(reelIndex, lineIndex);
                var entity = engine.GetStopedEntity(0, 0);
                // With no stopped entity in the cell there is nothing to animate, so the action
                // does nothing.
                if (entity == null)
                {
                    return;
                }
                engine.StartAnimation(entity, Animation, null);
            }, true);
        }

        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            // Mirrors StartAnimationOnIcon, stopping the same Animation name on an engine and
            // entity found by the same lookup.
            return new FuncIntervalAction(() =>
            {
                var engine = _reelEngineHelper.GetEngine(reelIndex, lineIndex);
                var entity = engine.GetStopedEntity(0, 0);
                if (entity == null)
                {
                    return;
                }
                engine.StopAnimation(entity, Animation);
            }, true);
        }
    }
} 
