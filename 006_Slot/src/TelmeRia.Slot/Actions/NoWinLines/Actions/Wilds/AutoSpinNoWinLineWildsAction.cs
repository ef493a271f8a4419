/*
 * Wraps the auto spin win of AutoSpinNoWinLineAction. Build checks whether any of the stored wilds
 * stands on the win lines. If one does, the base sequence is replaced by a series that fades out
 * and stops FsSound, runs the wild animation built from the stored wilds, animation and played
 * non-wilds, and then starts FsSound again. With no win lines, or no wild on them, the base Build
 * runs unchanged.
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
    /// <summary>The auto spin win of a slot that draws no win lines: when wilds are on the win lines, the wilds animate with the lines (auto spins sound lowered meanwhile).</summary>
    internal class AutoSpinNoWinLineWildsAction : AutoSpinNoWinLineAction
    {
        private readonly string _animation;
        private readonly List<int> _wilds;
        /// <summary>
        /// Null unless the caller passes a list; it is handed to WildAnimationBuilder as it is.
        /// </summary>
        private readonly List<int> _playedNonWilds;

        /// <summary>
        /// Takes wilds before animation, the reverse of the free spin variant's argument order.
        /// </summary>
        public AutoSpinNoWinLineWildsAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound, List<int> wilds, string animation, List<int> playedNonWilds = null)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
        {
            _animation = animation;
            _wilds = wilds;
            _playedNonWilds = playedNonWilds;
        }

        protected override AbstractIntervalAction Build()
        {
            // The length test comes first, so an empty set of win lines goes to the base without
            // asking NoWinLinesUtils.
            if (WinLines.Length > 0 && NoWinLinesUtils.IsWildOnWinLines(WinLines, ViewReels, _wilds))
            {
                var wildAnimationBuilder = new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel, WinSound, WinLines, ViewReels, _wilds, _animation, _playedNonWilds, true);
                return new SeriesAction(
                    new LowSoundAction(FsSound),
                    wildAnimationBuilder.BuildWildAnimation(false),
                    new PlaySoundAction(FsSound)
                );
            }

            return base.Build();
        }
    }
}
