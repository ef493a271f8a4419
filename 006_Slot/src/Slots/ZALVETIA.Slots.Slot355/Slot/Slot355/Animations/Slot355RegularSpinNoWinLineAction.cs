/*
 * Swaps the per-line actions used when a regular spin shows lines without a win, so that they fit
 * Slot355's reel layout. The constructor passes every shared argument to
 * RegularSpinNoWinLineAction and keeps only the Slot355ReelEngineHelper. The base class asks for
 * one action per line through the two overrides and decides which one it needs. The silent variant
 * hands the helper to Slot355SingleLineBlinkAction, so icon animations are resolved per cell. The
 * sound variant builds the library's SingleLineSoundBlinkAction and does not use the helper at
 * all.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot355.Animations
{
    internal class Slot355RegularSpinNoWinLineAction : RegularSpinNoWinLineAction
    {
        /// <summary>
        /// Kept only so that each silent single-line blink action can map a reel and line index to
        /// its own engine.
        /// </summary>
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        
        /// <summary>
        /// All arguments except the helper go to the base unchanged and in the same order.
        /// excludeIndexes defaults to null and is forwarded as null.
        /// </summary>
        public Slot355RegularSpinNoWinLineAction(Slot355ReelEngineHelper reelEngineHelper,
                                                 IReelEngine engine,
                                                 List<List<int>> viewReels,
                                                 IEnumerable<Line> winLines,
                                                 ILineModel lineModel,
                                                 IReelsLinesObject lineRenderer,
                                                 ISpinConfig config,
                                                 string animation,
                                                 List<int> wildIndexes,
                                                 List<int> bonusIndexes,
                                                 List<int> scatterIndexes,
                                                 SoundPlayerNode sound,
                                                 IList<int> excludeIndexes = null) 
            : base(engine,
                   viewReels,
                   winLines,
                   lineModel,
                   lineRenderer,
                   config,
                   animation,
                   wildIndexes,
                   bonusIndexes,
                   scatterIndexes,
                   sound,
                   excludeIndexes)
        {
            _reelEngineHelper = reelEngineHelper;
        }

        /// <summary>
        /// GetAnimationItem(line) supplies this line's animation data. The string "anim" fills the
        /// single-animation-name parameter of the blink action.
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line) =>
            new Slot355SingleLineBlinkAction(_reelEngineHelper,
                                             Engine,
                                             WinLines,
                                             LineModel,
                                             LineRenderer,
                                             Config,
                                             Animation,
                                             GetAnimationItem(line),
                                             "anim");

        /// <summary>
        /// This path gets no helper, so icon lookups stay with the base engine rather than the
        /// per-cell engines. It passes the wild indexes and then null for the parameter that
        /// follows them.
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line) =>
            new SingleLineSoundBlinkAction(Engine,
WinLines,
GetAnimationItem(line),
_wildIndexes,
null,
LineModel,
LineRenderer,
Config,
Animation,
"anim");
    }
}
