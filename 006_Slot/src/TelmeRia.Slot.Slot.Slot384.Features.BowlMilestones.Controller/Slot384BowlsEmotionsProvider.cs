/*
 * Drives the animations of three coloured bowl scene nodes by posting state machine events to
 * them. It shows static milestone states when a bonus starts or is restored, plays milestone
 * transitions and win states after a spin, resets awarded bowls, and runs an idle emotion loop for
 * each colour. Nodes are found lazily by an id built from config numbers, either in the slot scene
 * or under a bonus parent node. Each Init* call clears the lookup map and refills it, so only one
 * set of nodes is live at a time. Animations are built as interval actions and run through the
 * frame pulse, except UpdateHamstersAction, which returns its action without starting it. Awarded
 * flags are set when a bowl reaches its win state and are consumed by ResetAwardedBowlsAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller;

public class Slot384BowlsEmotionsProvider
{
    /// <summary>
    /// Format for node ids: a config value of 2 gives "bowl_2".
    /// </summary>
    private const string BowlPattern = "bowl_{0}";
    private const string DefaultStaticState = "0_static";
    /// <summary>
    /// Durations passed to DelayAction; the long one is used only for the configured long emotion.
    /// </summary>
    private const int AnimationDelayShort = 1500;
    private const int AnimationDelayLong = 3000;
    private const int AnimationDelayExtraLong = 4000;

    private readonly Random _random;
    private readonly IFramePulse _framePulse;
    private readonly Slot384BowlDataProvider _dataProvider;
    
    /// <summary>
    /// Per-colour number of loop iterations to wait before a random emotion plays; it is redrawn
    /// each time it is hit.
    /// </summary>
    private Dictionary<Slot384BowlColor, int> _hamstersEmotionCounterConfig;
    /// <summary>
    /// Per-colour iteration counters compared against the thresholds above; each loop iteration
    /// advances them by one.
    /// </summary>
    private Dictionary<Slot384BowlColor, int> _hamstersEmotionCounters;

    private readonly ISlotSceneProvider _slotSceneProvider;
    private readonly Slot384MainConfig _config;
    /// <summary>
    /// Lazy values defer FindById until an animation first touches that bowl, not when the map is
    /// filled.
    /// </summary>
    private readonly Dictionary<Slot384BowlColor, Lazy<ControlNode>> _bowlNodeIds = new();
    /// <summary>
    /// True for a bowl that reached its win state since the last reset; read and cleared by
    /// ResetAwardedBowlsAsync.
    /// </summary>
    private Dictionary<Slot384BowlColor, bool> _awardedBowls = new()
    {
        {
            Slot384BowlColor.Blue, false
        },
        {
            Slot384BowlColor.Red, false
        },
        {
            Slot384BowlColor.Green, false
        }
    };

    /// <summary>
    /// Binds the bowls to the slot scene by default and draws the first emotion thresholds.
    /// </summary>
    public Slot384BowlsEmotionsProvider(
        ISlotSceneProvider slotSceneProvider,
        Slot384MainConfig config,
        IFramePulse framePulse,
        Slot384BowlDataProvider dataProvider)
    {
        _slotSceneProvider = slotSceneProvider;
        _config = config;
        _framePulse = framePulse;
        _dataProvider = dataProvider;
        _random = new Random();

        InitSlotNodes();
        InitConfigs();
    }

    /// <summary>
    /// Clearing first matters because Dictionary.Add throws on a duplicate colour key if this runs
    /// twice.
    /// </summary>
    public void InitSlotNodes()
    {
        RemoveOldNodes();
        
        foreach (KeyValuePair<Slot384BowlColor, int> bowlColorConfig in _config.BowlsColorConfig)
        {
            // The lambda captures this iteration's pair, so each lazy looks up its own colour's
            // id.
            var bowlLazyNode = new Lazy<ControlNode>(() =>
                _slotSceneProvider.SlotScene.FindById<ControlNode>(string.Format(BowlPattern, bowlColorConfig.Value)));
            _bowlNodeIds.Add(bowlColorConfig.Key, bowlLazyNode);
        }
    }
    
    /// <summary>
    /// Rebinds every colour to nodes found under the given parent; the previous lazies are
    /// discarded.
    /// </summary>
    public void InitBonusGameNodes(ControlNode parent)
    {
        RemoveOldNodes();
        foreach (KeyValuePair<Slot384BowlColor, int> bowlColorConfig in _config.BowlsColorConfig)
        {
            var bowlLazyNode = new Lazy<ControlNode>(() => 
                parent.FindById<ControlNode>(string.Format(BowlPattern, bowlColorConfig.Value)));
            _bowlNodeIds.Add(bowlColorConfig.Key, bowlLazyNode);
        }
    }

    /// <summary>
    /// On a restored bonus the restore path runs instead; otherwise each bowl jumps to its current
    /// milestone.
    /// </summary>
    public Task InitBonusAsync(CancellationToken token)
    {
        if (_dataProvider.IsRestoreBonus())
        {
            return RestoreAsync(token);
        }
        
        var intervals = new List<AbstractIntervalAction>();
        // The data must hold all three colours or the indexers below throw when the actions run.
        Dictionary<Slot384BowlColor, int> data = _dataProvider.GetBonusMilestoneData();
        // A green milestone of 3 posts "3_static" to the green bowl.
        intervals.Add(new FuncIntervalAction(() => InitStaticBowl(Slot384BowlColor.Green, data[Slot384BowlColor.Green]), true));
        intervals.Add(new FuncIntervalAction(() => InitStaticBowl(Slot384BowlColor.Blue, data[Slot384BowlColor.Blue]), true));
        intervals.Add(new FuncIntervalAction(() => InitStaticBowl(Slot384BowlColor.Red, data[Slot384BowlColor.Red]), true));
        
        return _framePulse.StartActionAsync(new ParallelInterval(intervals), token).WithCancellation(token);
    }

    public Task RestoreAsync(CancellationToken token)
    {
        var intervals = new List<AbstractIntervalAction>();
        // Restore data is read before CreateDataFromStartGame runs, so the bowls show the restored
        // progression.
        Slot384RestoreMilestoneModel data = _dataProvider.GetRestoreData();
        _dataProvider.CreateDataFromStartGame();
        
        intervals.Add(new FuncIntervalAction(() => RestoreStaticBowl(data.GreenBowlProgression), true));
        intervals.Add(new FuncIntervalAction(() => RestoreStaticBowl(data.BlueBowlProgression), true));
        intervals.Add(new FuncIntervalAction(() => RestoreStaticBowl(data.RedBowlProgression), true));
        
        // The task completes only after the trailing 200 delay that follows the parallel state
        // changes.
        var sequence = new SequenceInterval(
            new ParallelInterval(intervals),
            new DelayAction(200));
        
        return _framePulse.StartActionAsync(sequence, token).WithCancellation(token);
    }

    /// <summary>
    /// Builds the post-spin animation without running it; the caller starts the returned action.
    /// </summary>
    public AbstractIntervalAction UpdateHamstersAction(
        Dictionary<Slot384BowlColor, Slot384MilestoneBowlProgressionModel> progressData)
    {
        // Each list is seeded with a zero-length action, so the parallels are never empty when no
        // bowl progressed.
        var milestonesUpdatedIntervals = new List<AbstractIntervalAction>
        {
            new EmptyIntervalAction(0)
        };
        
        var winningMilestonesIntervals = new List<AbstractIntervalAction>
        {
            new EmptyIntervalAction(0)
        };

        foreach (KeyValuePair<Slot384BowlColor, Slot384MilestoneBowlProgressionModel> updateData in progressData)
        {
            if (!updateData.Value.NewMilestoneReached)  // no milestone update 
            {
                continue;
            }

            // Not awarded at milestone 3 gives "2_to_3"; awarded at milestone 4 with a threshold
            // of 5 gives "4_to_5".
            int from = updateData.Value.Awarded
                ? updateData.Value.CurrentMilestoneId
                : updateData.Value.CurrentMilestoneId - 1;
            int to = updateData.Value.Awarded ? _config.ProgressionGameConstants.BowlWinStateThreshold : updateData.Value.CurrentMilestoneId;
            
            milestonesUpdatedIntervals.Add(
                new FuncIntervalAction(() =>
                {
                    _bowlNodeIds[updateData.Key].Value.PostStateMachineEvent(from + "_to_" + to);
                }, true));

            milestonesUpdatedIntervals.Add(new DelayAction(AnimationDelayShort));
            // A bowl that is awarded, or has just hit the threshold, is flagged and gets a win
            // state queued.
            if (updateData.Value.Awarded || updateData.Value.CurrentMilestoneId == 
                _config.ProgressionGameConstants.BowlWinStateThreshold)
            {
                _awardedBowls[updateData.Key] = true;
                // The DelayAction in parallel keeps this segment at least AnimationDelayExtraLong
                // long; the win event fires after WinAnimationDelay.
                winningMilestonesIntervals.Add(new ParallelInterval(
                    new DelayAction(AnimationDelayExtraLong),
                    new SequenceInterval(
                        new DelayAction(_config.ProgressionGameConstants.WinAnimationDelay),
                        new FuncIntervalAction(() =>
                        {
                            _bowlNodeIds[updateData.Key].Value.PostStateMachineEvent(_config.ProgressionGameConstants.AwardedWinState);
                        }, true))));
            }
        }
        
        // All milestone transitions play together first, then all win animations together.
        return new SequenceInterval(new SequenceInterval(new ParallelInterval(milestonesUpdatedIntervals), new ParallelInterval(winningMilestonesIntervals)));
    }
    
    public Task ResetAwardedBowlsAsync(CancellationToken token)
    {
        List<AbstractIntervalAction> intervals = new();
        // The actions are built before the flags are wiped below, and each lambda captures its own
        // pair.
        foreach (KeyValuePair<Slot384BowlColor, bool> kv in _awardedBowls)
        {
            if (kv.Value)
            {
                var sequence = new List<AbstractIntervalAction>();
                sequence.Add(new FuncIntervalAction(
                    () => _dataProvider.ResetLoopingData(kv.Key), 
                    true));
                sequence.Add(new FuncIntervalAction(
                    () => _bowlNodeIds[kv.Key].Value.PostStateMachineEvent(DefaultStaticState), 
                    true));
                
                intervals.Add(new SequenceInterval(sequence));
            }
        }
        // The flags are replaced right away, before the queued reset animations run.
        ResetAwardedBowlsInternal();
        
        if (intervals.Any())
        {
            return _framePulse.StartActionAsync(new ParallelInterval(intervals), token).WithCancellation(token);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Runs one independent loop per colour until the token is cancelled.
    /// </summary>
    public Task LoopingEmoteAsync(CancellationToken token)
    {
        return Task.WhenAll(
            LoopAsync(Slot384BowlColor.Blue, token),
            LoopAsync(Slot384BowlColor.Red, token),
            LoopAsync(Slot384BowlColor.Green, token));
    }
    
    /// <summary>
    /// Each pass re-reads the loop data and picks an emotion. It posts "{milestone}_{emotion}",
    /// waits, then posts "{milestone}_static". Any exception ends the loop silently.
    /// </summary>
    private async Task LoopAsync(Slot384BowlColor color, CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                var parallelIntervals = new List<AbstractIntervalAction>();
                Dictionary<Slot384BowlColor, int> progressData = _dataProvider.GetLoopAnimationData();

                Lazy<ControlNode> bowl = _bowlNodeIds[color];

                string emotion = GetEmotion(color);
                // Only the configured long emotion id gets the longer wait.
                var delay = emotion == _config.HamsterEmotionsConfig.LongEmotionAnimationId ? AnimationDelayLong : AnimationDelayShort;
                var idleSequence = new SequenceInterval(
                    new ParallelInterval(
                        new DelayAction(delay),
                        new FuncIntervalAction(() =>
                        {
                            bowl.Value.PostStateMachineEvent(progressData[color] + "_" + emotion);
                        }, true)),
                    new FuncIntervalAction(() =>
                    {
                        bowl.Value.PostStateMachineEvent(progressData[color] + "_static");
                    }, true)
                );
                    
                parallelIntervals.Add(idleSequence);
                // The counter update runs in parallel at the start of the pass, after GetEmotion
                // has already read the counter.
                parallelIntervals.Add(new FuncIntervalAction(() => UpdateEmotionsCounter(color), true));
                
                await _framePulse.StartActionAsync(new ParallelInterval(parallelIntervals), token).WithCancellation(token);
            }
        }
        catch (OperationCanceledException)
        {
            // ignore
        }
        catch (Exception)
        {
            // ignore
        }
    } 

    /// <summary>
    /// With a threshold of 2, passes see counters 0, 1, 2: the third pass plays a random emotion,
    /// and this then resets the counter to 0 and redraws the threshold.
    /// </summary>
    private void UpdateEmotionsCounter(Slot384BowlColor color)
    {
        lock (_hamstersEmotionCounters)
        {
            if (_hamstersEmotionCounters[color] == _hamstersEmotionCounterConfig[color])
            {
                _hamstersEmotionCounters[color] = 0;
                lock (_hamstersEmotionCounterConfig)
                {
                    // The upper bound of Random.Next is exclusive, so the threshold falls in [Key,
                    // Value).
                    _hamstersEmotionCounterConfig[color] = _random.Next(
                        _config.HamsterEmotionsConfig.HamstersEmotionCounterConfig.Key, _config.HamsterEmotionsConfig.HamstersEmotionCounterConfig.Value);
                }
                return;
            }
            
            _hamstersEmotionCounters[color] += 1;
        }
    }
    
    private void ResetAwardedBowlsInternal()
    {
        _awardedBowls = new()
        {
            {
                Slot384BowlColor.Blue, false
            },
            {
                Slot384BowlColor.Red, false
            },
            {
                Slot384BowlColor.Green, false
            }
        };
    }

    /// <summary>
    /// Returns "0" as the default emotion unless the counter has reached its threshold.
    /// </summary>
    private string GetEmotion(Slot384BowlColor color)
    {
        if (_hamstersEmotionCounters[color] == _hamstersEmotionCounterConfig[color])
        {
            return GetRandomItem();
        }
        
        // In that case the event becomes "{milestone}_0".
        return 0.ToString();
    }
    
    private void RestoreStaticBowl(Slot384RestoreMilestoneBowlProgressionModel model)
    {
        _bowlNodeIds[model.Color].Value.PostStateMachineEvent(model.CurrentMilestoneId + "_static");
        // A restored bowl at milestone 5 counts as awarded, so the next reset returns it to the
        // default state.
        if (model.CurrentMilestoneId == 5)
        {
            _awardedBowls[model.Color] = true;
        }
    }

    private string GetRandomItem()
    {
        // The emotion id is a random number in the configured range, with the upper bound
        // exclusive.
        return _random.Next(_config.HamsterEmotionsConfig.HamsterLongEmotionsConfigRange.Key, _config.HamsterEmotionsConfig.HamsterLongEmotionsConfigRange.Value).ToString();
    }

    private void InitConfigs()
    {
        // Starting thresholds per colour: green 1–2, red 4–7, blue 6–9, since the upper bounds are
        // exclusive.
        _hamstersEmotionCounterConfig = new Dictionary<Slot384BowlColor, int>
        {
            {
                Slot384BowlColor.Green, _random.Next(1,3)
            },
            {
                Slot384BowlColor.Red, _random.Next(4, 8)
            },
            {
                Slot384BowlColor.Blue, _random.Next(6, 10)
            }
        };
        // Counters start at 0, so the first random emotion comes after threshold+1 passes.
        _hamstersEmotionCounters = new Dictionary<Slot384BowlColor, int>
        {
            {
                Slot384BowlColor.Green, 0
            },
            {
                Slot384BowlColor.Red, 0
            },
            {
                Slot384BowlColor.Blue, 0
            }
        };
    }
    
    private void RemoveOldNodes()
    {
        _bowlNodeIds.Clear();
    }
    
    /// <summary>
    /// Throws if the colour was not in the config's bowl map when the nodes were initialised.
    /// </summary>
    private void InitStaticBowl(Slot384BowlColor color, int milestone)
    {
        _bowlNodeIds[color].Value.PostStateMachineEvent(milestone + "_static");
    }
}
