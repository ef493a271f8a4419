/*
 * Plays the wild reveal on the slot scene for the groups of [row, column] positions built by the
 * wheel result processor. For each group, in dictionary order, it first queues the wheel wilds
 * animation alongside a 1500 ms delay. It then queues, in parallel, the icon swap, a "play" event
 * on each wild node and the appear sound. A final 500 ms pause ends the series, which runs on the
 * frame pulse, and the returned task observes the cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Icons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Wheel.Wilds;

public class Slot370WildsController
{
    private readonly IFramePulse _framePulse;
    private readonly ISlot370WheelAnimProvider _animProvider;
    private readonly ISlot370IconReplacer _iconReplacer;
    private readonly ISlotSceneProvider _sceneProvider;
    private readonly ICondition _isStartGame;
    /// <summary>
    /// Lazy, so the sound node is looked up in the sound scene only when the appear sound first
    /// plays.
    /// </summary>
    private readonly Lazy<SoundPlayerNode> _wild_appear_sound;


    public Slot370WildsController(IFramePulse framePulse, ISlot370WheelAnimProvider animProvider, ISlot370IconReplacer iconReplacer,
        ISlotSceneProvider sceneProvider, IConditionProvider conditionProvider)
    {
        _framePulse = framePulse;
        _animProvider = animProvider;
        _iconReplacer = iconReplacer;
        _sceneProvider = sceneProvider;
        _isStartGame = conditionProvider.GetCondition<ICondition>("IS_START_GAME");
        _wild_appear_sound = new Lazy<SoundPlayerNode>(() => _sceneProvider.SoundScene.FindById<ControlNode>("wild_appear_sound").ExtractSound());

    }

    public Task PlayWildsAddedAnimAsync(Dictionary<int,List<List<int>>> convertedPositions , CancellationToken token)
    {
        List<AbstractIntervalAction> animPositions = new List<AbstractIntervalAction>();
        // Undoes the row offset that the result processor adds under IS_START_GAME, so node ids
        // use the unshifted row.
        int offset = _isStartGame.IsSatisfied() ? 1 : 0;

        foreach (KeyValuePair<int, List<List<int>>> keyValue in convertedPositions)
        {
            List<ControlNode> controlNodes = new List<ControlNode>();
            foreach (List<int> pos in keyValue.Value)
            {
                // The node id is wild_ followed by the column and then the row. For example, [2,
                // 3] with offset 1 looks up wild_3_1.
                var child = _sceneProvider.SlotScene.FindById<ControlNode>($"wild_{pos[1]}_{pos[0] - offset}");
                controlNodes.Add(child);
            }

            

            var cells = new List<AbstractIntervalAction>();
            foreach (var ex in controlNodes)
            {
                cells.Add(new FuncIntervalAction(() => { ex.PostStateMachineEvent("play"); }, true));
            }
            
            var cellsPlayer = new ParallelInterval(cells);
            
            animPositions.Add(new ParallelInterval(new List<AbstractIntervalAction>()
            {
                _animProvider.WildsAnimation(),
                new DelayAction(1500),
            }));

            animPositions.Add(new ParallelInterval(new List<AbstractIntervalAction>()
            {
                new FuncIntervalAction(() =>
                {
                    // Icon replacement receives the positions with the offset still applied.
                    _iconReplacer.ReplaceIcons(keyValue.Value);
                }, true),
                cellsPlayer,
                new FuncIntervalAction(()=> _wild_appear_sound.Value.Play(), true)
            }));
            
        }
        
        // Trailing pause after the last group, before the returned task completes.
        animPositions.Add(new DelayAction(500));

        var action = new SeriesAction(animPositions);
        return _framePulse.StartActionSafeAsync(action, token).WithCancellation(token);
    }
}
