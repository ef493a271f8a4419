/*
 * Auto-spin no-win-line action. With no win lines it only waits the config's NoWinDelay; otherwise
 * it plays the win sound around a parallel blink. That blink runs per-icon animation sequences
 * alongside the base all-line blink. The icons come from every win line, with duplicate positions
 * collapsed and icons drawn with the free-spin icon id skipped. Each icon's sequence starts the
 * "repeated" animation on the stopped reel entity, holds for a fixed time, then stops it. Coloring
 * lines are turned off by returning an empty list.
 */
namespace TelmeRia.Slot.Slot.Slot377.Animations;

using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Core;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Entities;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

class Slot377AutoSpinNoWinLineAction : AutoSpinNoWinLineAction
{
    /// <summary>
    /// Hold time placed between starting and stopping each icon's animation.
    /// </summary>
    private readonly int _animationDuration;
    /// <summary>
    /// Draw id whose icons get no per-icon animation; with the default -1, only icons whose draw id
    /// is -1 are skipped.
    /// </summary>
    private readonly int _freeSpinIconId;

    public Slot377AutoSpinNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound, int freeSpinIconId = -1, int animationDuration = 1500) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, winSound, fsSound)
    {
        _freeSpinIconId = freeSpinIconId;
        _animationDuration = animationDuration;
    }
    
    protected override AbstractIntervalAction Build()
    {
        // No win lines means no sound and no blink, only the configured delay.
        if (WinLines.Length == 0)
        {
            return new DelayAction((float)Config.NoWinDelay);
        }

        // The win sound starts before the blink and is stopped once the blink action completes.
        return new SequenceInterval(new PlaySoundAction(WinSound), AllLineBlinkAction(true), new StopSoundAction(WinSound));
    }

    protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating)
    {
        List<AbstractIntervalAction> animAllIconsAction = new List<AbstractIntervalAction>();
        AnimationLinesDataItem animationData = GetAnimationData();
                    
        for (int i = 0; i < animationData.IconsBatch.Count; i++)
        {
            IconIndex iconInfo = animationData.IconsBatch[i];
            // GetIconInfo always sets IsAnimated to true, so in practice only the draw id
            // comparison filters icons here.
            if (iconInfo.IsAnimated && iconInfo.DrawableIndex != _freeSpinIconId)
            {
                SequenceInterval animationAction = new SequenceInterval(
                    StartAnimationOnIcon(iconInfo.Reel, iconInfo.Line),
                    new EmptyIntervalAction(_animationDuration),
                    StopAnimationOnIcon(iconInfo.Reel, iconInfo.Line)
                );

                animAllIconsAction.Add(animationAction);
            }
        }

        // The base all-line blink is added as one more child, so it runs alongside the per-icon
        // sequences.
        animAllIconsAction.Add(base.AllLineBlinkAction(isRepeating));

        return new ParallelInterval(animAllIconsAction);
    }

    protected override IEnumerable<ColoringLine> GetColoringLines()
    {
        return new List<ColoringLine>();
    }

    private AnimationLinesDataItem GetAnimationData()
    {
        AnimationLinesDataItem animationData = new AnimationLinesDataItem();
        
        int reelCount = Engine.ReelConfig.ReelCount;
        int lineCount = Engine.ReelConfig.LineCount;

        // One flag per reel position, indexed by icon index, so an icon shared by several win
        // lines is added only once; with 5 reels and 3 rows there are 15 flags.
        bool[] processedIcons = new bool[reelCount * lineCount];
        
        foreach (Line line in WinLines)
        {
            foreach (int icon in line.IconsIndexes)
            {
                if (processedIcons[icon])
                    continue;
                
                animationData.IconsBatch.Add(GetIconInfo(icon));
                processedIcons[icon] = true;
            }
        }

        return animationData;
    }

    protected virtual IconIndex GetIconInfo(int icon)
    {
        int reelCount = Engine.ReelConfig.ReelCount;
        
        // Icon indexes run row by row: with 5 reels, icon 7 maps to reel 2, row 1.
        int reel = icon % reelCount;
        int line = icon / reelCount;

        int drawId = GetDrawId(reel, line);

        return new IconIndex(reel, line, drawId, true);
    }

    protected virtual int GetDrawId(int reelIndex, int lineIndex)
    {
        // ViewReels is indexed reel first, then row.
        return ViewReels[reelIndex][lineIndex];
    }
    
    protected virtual AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
    {
        return new FuncIntervalAction(() =>
        {
            Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);
            // If no stopped entity is found at that position, the action does nothing.
            if(entity is null) return;

            Engine.StartAnimation(entity, "repeated", null);
        }, true);
    }

    protected virtual AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
    {
        return new FuncIntervalAction(() =>
        {
            Entity entity = Engine.GetStopedEntity(reelIndex, lineIndex);
            if(entity is null) return;
            
            // Stops the same "repeated" animation that StartAnimationOnIcon started on that
            // entity.
            Engine.StopAnimation(entity, "repeated");
        }, true);
    }
}
