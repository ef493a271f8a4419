/*
 * Sound-blink variant for a single line. When it is given a noSoundAction, it plays the line
 * sound, runs that action and then stops the sound. Without one it uses the base Build unchanged.
 */
namespace TelmeRia.Slot.Slot.Slot377.Animations;

using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions.Sounds;

class Slot377SingleLineSoundBlinkAction : SingleLineSoundBlinkAction
{
    /// <summary>
    /// Kept here so Build can tell which of its two paths to take.
    /// </summary>
    private readonly AbstractIntervalAction? _noSoundAction;

    public Slot377SingleLineSoundBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, AnimationLinesDataItem animationData, IEnumerable<int> wildIcons, AbstractIntervalAction? noSoundAction = null, ILineModel? lineModel = null, IReelsLinesObject? lineRenderer = null, ISpinConfig? config = null, string? animation = null, string? singleAnimName = null) : base(engine, winLines, animationData, wildIcons, noSoundAction, lineModel, lineRenderer, config, animation, singleAnimName)
    {
        _noSoundAction = noSoundAction;
    }

    protected override AbstractIntervalAction Build()
    {
        // The Slot377 regular-spin action always passes null, so that caller always reaches this
        // base path.
        if (_noSoundAction == null)
            return base.Build();

        // The sound starts before the supplied action and is stopped after it completes.
        return new SequenceInterval(
            new PlaySoundAction(Sound),
            _noSoundAction ?? new EmptyIntervalAction(0), 
            new StopSoundAction(Sound)
        );
    }
}
