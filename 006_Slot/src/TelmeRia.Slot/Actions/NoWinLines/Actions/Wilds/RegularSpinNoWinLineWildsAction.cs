/*
 * Extends RegularSpinNoWinLineAction. When win lines exist and a wild is on them, Build returns a
 * series of two parts: one wild animation built at once with false, then a RepeatInterval over a
 * lazily built animation that uses the builder's default argument. Otherwise the base Build runs.
 * The class reuses the base's wild indexes, animation and win sound, and keeps only the played
 * non-wilds itself.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Ext.Actions;

namespace TelmeRia.Slot.Actions.NoWinLines.Actions.Wilds
{
    /// <summary>The regular spin win of a slot that draws no win lines: when wilds are on the win lines, the wilds animate with the lines once with the win sound, then again and again without it.</summary>
    internal class RegularSpinNoWinLineWildsAction : RegularSpinNoWinLineAction
    {
        /// <summary>
        /// Null unless given; passed as is to WildAnimationBuilder.
        /// </summary>
        private readonly List<int> _playedNonWilds;

        public RegularSpinNoWinLineWildsAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes,
            List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound, List<int> playedNonWilds = null)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
            _playedNonWilds = playedNonWilds;
        }

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Length > 0 && NoWinLinesUtils.IsWildOnWinLines(WinLines, ViewReels, _wildIndexes))
            {
                var wildAnimationBuilder = new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel, WinSound, WinLines, ViewReels, _wildIndexes, Animation, _playedNonWilds, true);
                // One builder serves both parts. The repeated part is built inside the lambda, so
                // it is made when the lazy action runs, not when Build does.
                return new SeriesAction(
                    wildAnimationBuilder.BuildWildAnimation(false),
                    new RepeatInterval(new OnceFactoredLazyAction(() => wildAnimationBuilder.BuildWildAnimation()), 0)
                );
            }

            return base.Build();
        }
    }
}
