/*
 * Extends the scatter no-win-lines action by replacing only its all-lines blink step. When a wild
 * from the given list sits on the pay lines, that step becomes a wild animation played with the
 * win lines sound; otherwise the base step is kept. Everything else is inherited.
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

namespace TelmeRia.Slot.Actions.NoWinLines.Actions.Wilds
{
    /// <summary>The scatter win of a slot that draws no win lines: when wilds are on the pay lines, the wilds animate with the lines before the scatter icons.</summary>
    internal class ScatterNoWinLineWildsAction : ScatterNoWinLineAction
    {
        private readonly List<int> _wilds;
        /// <summary>
        /// Null unless given; passed on unchanged.
        /// </summary>
        private readonly List<int> _playedNonWilds;

        public ScatterNoWinLineWildsAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons, List<int> wilds, List<int> playedNonWilds = null)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
            _wilds = wilds;
            _playedNonWilds = playedNonWilds;
        }

        /// <summary>
        /// Unlike the spin variants, there is no test here for an empty set of win lines;
        /// NoWinLinesUtils alone decides.
        /// </summary>
        protected override AbstractIntervalAction AllLinesBlinkAction()
        {
            if (NoWinLinesUtils.IsWildOnWinLines(WinLines, ViewReels, _wilds))
            {
                return new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel, WinLinesSound, WinLines, ViewReels, _wilds, Animation, _playedNonWilds, true)
                    .BuildWildAnimation();
            }

            return base.AllLinesBlinkAction();
        }
    }
}
