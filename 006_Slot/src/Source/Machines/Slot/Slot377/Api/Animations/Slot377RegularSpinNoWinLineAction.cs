/*
 * Regular-spin no-win-line action that reuses the Slot367 behavior. It changes how each line's
 * animation data is built and which single-line blink actions are created. Each line's icons are
 * mapped to reel, row and icon id through CreateIconInfo. Single-line actions with and without
 * sound come from the Slot377 blink classes, and coloring lines are turned off.
 */
namespace TelmeRia.Slot.Slot.Slot377.Animations;

using Monosyne.Scene.V3;
using System.Collections.Generic;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Actions.Interval;
using Slot.Slot367.Animations;

class Slot377RegularSpinNoWinLineAction : Slot367RegularSpinNoWinLineAction
{
    public Slot377RegularSpinNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound, IList<int>? excludeIndexes = null) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound, excludeIndexes)
    {
    }

    protected override AnimationLinesDataItem CreateAnimationItem(Line line, int wildIconIndex = -1)
    {
        AnimationLinesDataItem item = new AnimationLinesDataItem();       

        // The map is rebuilt from all win lines and view reels on every call. The indexer below
        // throws if one of the line's icon indexes has no entry.
        Dictionary<int, IconInfo> dictionary = CreateIconInfo(WinLines, ViewReels);

        foreach (int icon in line.IconsIndexes)
        {
            // Every icon of the line is marked animated, with its reel, row and icon id taken from
            // the map.
            item.IconsBatch.Add(new IconIndex(dictionary[icon].ReelId, dictionary[icon].RowId, dictionary[icon].IconId, true));
        }

        return item;
    }

    protected override IEnumerable<ColoringLine> GetColoringLines()
    {
        return new List<ColoringLine>();
    }

    protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
    {
        return new Slot377SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line));
    }

    protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
    {
        // Passing null as the no-sound action makes Slot377SingleLineSoundBlinkAction fall back to
        // its base Build.
        return new Slot377SingleLineSoundBlinkAction(
            Engine,
            WinLines,
            GetAnimationItem(line),
            _wildIndexes,
            null,
            LineModel,
            LineRenderer,
            Config,
            Animation);
    }
}
