/*
 * Supplies the free-spin line animation as a FreeSpinNoWinLineAction. The action is built from the
 * spin response's view reels and win lines, the current line model, the lines renderer, the spin
 * config and the win sound from the sound model. The four collaborators are stored once at
 * construction, and each call reads the line model and win sound again at that moment.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using JetBrains.Annotations;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot308.Animations;

internal class Slot308FreeSpinAnimationComponent : FreeSpinAnimationComponent
{
    private readonly IReelEngine _engine;
    private readonly IReelSoundModel _soundModel;
    private readonly IReelsLinesObject _linesRender;
    private readonly ILineModelProvider _lineProvider;

    public Slot308FreeSpinAnimationComponent(
        IReelEngine engine,
        ILineModelProvider lineProvider,
        IReelsLinesObject linesRender,
        IReelSoundModel soundModel)
    {
        _engine = engine;
        _soundModel = soundModel;
        _linesRender = linesRender;
        _lineProvider = lineProvider;
    }

    protected override AbstractIntervalAction BuildFreeSpinLineAction(
        SpinResponse response,
        ISpinConfig spinConfig)
    {
        // The last constructor argument is passed as null. The line model is read from the
        // provider on every build, not cached.
        return new FreeSpinNoWinLineAction(
            _engine, response.ViewReels, response.WinLines,
            _lineProvider.LineModel, _linesRender,
            spinConfig,
            _soundModel.GetWinSound(), null);
    }
}
