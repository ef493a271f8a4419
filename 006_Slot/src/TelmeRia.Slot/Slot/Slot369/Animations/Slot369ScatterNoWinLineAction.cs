/*
 * Builds a spin's win animation from its win lines, treating LineIndex 0 as a line win and any
 * other index as a scatter win. A scatter win plays the win sound around a blink of all lines. A
 * line win adds a single-line blink whose sound comes from the icons it animates. The constructor
 * also keeps its own references to the arguments it hands to the base class, and the overridden
 * helpers below use those references.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot369.Animations
{
    internal class Slot369ScatterNoWinLineAction : ScatterScaleAction
    {
        private readonly IReelEngine _engine;
        private readonly List<List<int>> _viewReels;
        private readonly List<Core.ReelNetAPI.Model.Line> _winLines;
        private readonly ISpinConfig _config;
        private readonly string _animation;
        private readonly SoundPlayerNode _winLinesSound;
        private readonly SoundPlayerNode _spinSound;
        private readonly IEnumerable<int> _scatterIcons;
        private readonly AbstractNode _objectToScale;

        public Slot369ScatterNoWinLineAction(IReelEngine engine, List<List<int>> viewReels,
            List<Core.ReelNetAPI.Model.Line> winLines,
            ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons, AbstractNode objectToScale) : base(engine, viewReels, winLines, config,
            animation, winLinesSound, spinSound, scatterIcons, objectToScale)
        {
            _engine = engine;
            _viewReels = viewReels;
            _winLines = winLines;
            _config = config;
            _animation = animation;
            _winLinesSound = winLinesSound;
            _spinSound = spinSound;
            _scatterIcons = scatterIcons;
            _objectToScale = objectToScale;
        }

        protected override AbstractIntervalAction Build()
        {
            // With no win lines, a zero-length action is returned, so nothing plays.
            if (WinLines.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var actions = new List<AbstractIntervalAction>();
            var hasWinLine = WinLines.Count(p => p.LineIndex == 0) > 0;
            var hasScatter = WinLines.Count(p => p.LineIndex != 0) > 0;

            // The spin sound is stopped only when there is no scatter entry; when a scatter is
            // present, the spin sound is left alone.
            if (!hasScatter)
            {
                actions.Add(new StopSoundAction(_spinSound));
            }

            if (hasScatter)
            {
                actions.Add(new PlaySoundAction(WinSound));
                AllLinesBlinkAnimation(actions);
                actions.Add(new StopSoundAction(WinSound));
            }

            // For example, entries with LineIndex 0 and 2 give this series: win sound on,
            // all-lines blink, win sound off, then the single-line blink.
            if (hasWinLine)
            {
                actions.Add(CreateSingleLineSoundBlinkAction(CreateAnimationItem()));
            }

            return new SeriesAction(actions);
        }

        private void AllLinesBlinkAnimation(List<AbstractIntervalAction> actions)
        {
            actions.Add(new AllScaleBlinkAction(_engine, _winLines, _viewReels, _config, WinSound, ObjectToScale));
        }

        /// <summary>
        /// Passing an empty wild-icon list means the single-line action considers every icon when
        /// choosing its sound.
        /// </summary>
        protected override AbstractIntervalAction CreateSingleLineSoundBlinkAction(
            AnimationScaleDataItem animationItem)
        {
            return new Slot369SingleLineSoundBlinkAction(_engine, _winLines, _config,
                _animation, animationItem, new List<int>(), _objectToScale);
        }
    }
}
