/*
 * Builds the win presentation for Slot401 auto-spins. With no win lines it is only a short delay.
 * Otherwise each winning icon is animated for a fixed time, in parallel with the base line blink
 * and between the start and stop of a win sound. GetAnimationData picks the cells to animate and
 * adds a tall icon's top cell when a lower cell of the same reel is already part of a win. Cells
 * are indexed as row times ReelCount plus reel.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot384.Animations;
using Monosyne.Components;

namespace TelmeRia.Slot.Slot.Slot401.WinLines;

internal class Slot401AutoSpinNoWinLineAction : Slot384AutoSpinNoWinLineAction
{
    private const int AnimationDuration = 3 * 1000;
    private const int Delay = 100;
    private readonly SoundPlayerNode _bearWinSound;
    private readonly int _tallIconId;

    public Slot401AutoSpinNoWinLineAction(
        IReelEngine engine,
        List<List<int>> viewReels,
        IEnumerable<Line> winLines,
        ILineModel lineModel,
        IReelsLinesObject lineRenderer,
        ISpinConfig config,
        SoundPlayerNode winSound,
        SoundPlayerNode fsSound,
        SoundPlayerNode bearWinSound,
        int freeSpinIconId = -1,
        int tallIconId = -1
    ) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound, freeSpinIconId)
    {
        _bearWinSound = bearWinSound;
        _tallIconId = tallIconId;
    }

    protected override AbstractIntervalAction Build()
    {
        return WinLines.Any()
            ? AllLineBlinkAction(true)
            : new DelayAction(Delay);
    }

    protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating)
    {
        var data = GetAnimationData();
        var actions = new List<AbstractIntervalAction>();

        for (var i = 0; i < data.IconsBatch.Count; i++)
        {
            var iconIndex = data.IconsBatch[i];

            if (!iconIndex.IsAnimated)
                continue;

            var animationAction = new SequenceInterval(
                StartAnimationOnIcon(iconIndex.Reel, iconIndex.Line),
                new EmptyIntervalAction(AnimationDuration),
                StopAnimationOnIcon(iconIndex.Reel, iconIndex.Line)
            );
            actions.Add(animationAction);
        }

        // The bear sound replaces the regular win sound when any animated icon has the tall icon's
        // drawable index. A win made of a single scatter line plays neither sound.
        var soundController = data.IconsBatch.Any(i => i.DrawableIndex == _tallIconId) ? _bearWinSound : WinSound;
        AbstractIntervalAction soundPlay = new PlaySoundAction(soundController);
        AbstractIntervalAction pauseSound = new StopSoundAction(soundController);

        var isOnlyScatterWin = WinLines.Length == 1 && WinLines[0].IsScatter;
        if (isOnlyScatterWin)
        {
            soundPlay = new EmptyIntervalAction(0);
            pauseSound = new EmptyIntervalAction(0);
        }

        // The base blink runs in parallel with the per-icon animations, between starting and
        // stopping the sound.
        actions.Add(base.AllLineBlinkAction(isRepeating));

        return new SequenceInterval(
            soundPlay,
            new ParallelInterval(actions),
            pauseSound
        );
    }

    protected override AnimationLinesDataItem GetAnimationData()
    {
        var animationIndexes = new AnimationLinesDataItem();

        var rows = Engine.ReelConfig.ReelCount;
        var columns = Engine.ReelConfig.LineCount;

        // Cells are flagged in one array so that an icon shared by several win lines is animated
        // only once.
        var iconsCountInlineWxH = rows * columns;
        var alreadyAnimated = new bool[iconsCountInlineWxH];
        foreach (var line in WinLines)
        {
            if (line.IsScatter)
                continue;

            foreach (var icon in line.IconsIndexes)
            {
                if (alreadyAnimated[icon])
                    continue;

                animationIndexes.IconsBatch.Add(GetIconInfo(icon));
                alreadyAnimated[icon] = true;
            }
        }

        // This is a second pass for tall icons. With ReelCount 5 and LineCount 3, reel 2 showing
        // the tall icon in row 0 adds cell 2 when a win already covers cell 7 or 12, that is row 1
        // or row 2 of that reel.
        for (var i = 0; i < ViewReels.Count; i++)
        {
            if (ViewReels[i][0] != _tallIconId)
                continue;

            var startFromRow = Engine.ReelConfig.ReelCount * 0;
            var position = startFromRow + i;

            var checkWinlines = CheckWinlines(i, alreadyAnimated);

            if (alreadyAnimated[position])
                continue;

            if (!checkWinlines)
                continue;

            animationIndexes.IconsBatch.Add(GetIconInfo(position));
            alreadyAnimated[position] = true;
        }
        
        return animationIndexes;
    }

    private bool CheckWinlines(int reelIndex, bool[] alreadyAdded)
    {
        // Row 0 is skipped because that is the cell the caller may add, so only the lower rows of
        // the reel count as an existing win.
        for (var lineIndex = 1; lineIndex < Engine.ReelConfig.LineCount; lineIndex++)
        {
            var position = Engine.ReelConfig.ReelCount * lineIndex + reelIndex;
            if (alreadyAdded[position])
                return true;
        }

        return false;
    }
}
