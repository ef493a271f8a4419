/*
 * Plays the Slot401 special-symbol animations on the active reel engine, using feature positions
 * from the current spin response. Split symbols animate one after another, each with its sound and
 * a pause, and are then redrawn and recorded in the response's ViewReels as the free-spin split
 * icon. Scatter symbols all animate at once with a single sound and a fixed hold. Both methods run
 * their actions through the frame pulse with the caller's token, and they return a completed task
 * when there is nothing to animate.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.Components;
using Slots.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot401.Symbols;

public class Slot401SpecialSymbolsAnimationController
{
    private const int SplitAnimationDelay = 500;
    private const int ScattersAnimationDelay = 3000;
    private const string Icon11SoundControlNode = "icon_11_sound";
    private const string IconSplitting14SoundControlNode = "icon_splitting_14_sound";

    private readonly IMultiReelEngine _multiReelEngine;
    private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
    private readonly Slot401MainConfig _mainConfig;
    private readonly IFramePulse _framePulse;
    /// <summary>
    /// Sound nodes are looked up in the sound scene on first play rather than at construction, so
    /// the scene only has to be loaded by then.
    /// </summary>
    private readonly Lazy<SoundPlayerNode> _icon11SoundNode;
    private readonly Lazy<SoundPlayerNode> _iconSplitting14SoundNode;

    public Slot401SpecialSymbolsAnimationController(
        IMultiReelEngine multiReelEngine,
        Slot401MainConfig mainConfig,
        IResponseProvider<Slot401MaasSpinModel> responseProvider, 
        IFramePulse framePulse,
        ISlotSceneProvider slotSceneProvider)
    {
        _multiReelEngine = multiReelEngine;
        _mainConfig = mainConfig;
        _responseProvider = responseProvider;
        _framePulse = framePulse;
        _icon11SoundNode = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>(Icon11SoundControlNode).ExtractSound());
        _iconSplitting14SoundNode = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>(IconSplitting14SoundControlNode).ExtractSound());
    }

    public Task AnimateSplitSymbolsAsync(CancellationToken token)
    {
        var animationActions = new List<AbstractIntervalAction>();

        var splitEntityPosition = _responseProvider.Current.FreeSpinSymbolFeatureActive;
        // First throws if no reel engine is active.
        var reelEngine = _multiReelEngine.ReelEngines.First(x => x.Active);

        // A null feature dictionary is treated as empty. Each pair is used as reel index (Key) and
        // then row index (Value), matching the ViewReels indexing below.
        foreach (var splitEntityPositionInfo in splitEntityPosition ?? new Dictionary<int, int>())
        {
            var splitEntity = reelEngine.GetForceStopedEntity(splitEntityPositionInfo.Key, splitEntityPositionInfo.Value);
            var splitAnimationAction = new ParallelInterval(
                new FuncIntervalAction(() => reelEngine.StartAnimation(splitEntity, "split")),
                new FuncIntervalAction(() => _iconSplitting14SoundNode.Value.PlaySound()),
                new DelayAction(SplitAnimationDelay)
            );
            // Runs after the split animation and sets both the entity's drawable and the
            // response's ViewReels cell to the split icon id, so the screen and later logic that
            // reads ViewReels agree.
            var convertScatterAction = new FuncIntervalAction(() =>
                {
                    splitEntity.Set(reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex),
                        _mainConfig.Icons.FreeSpinSplitIconId);
                    _responseProvider.Current.ViewReels[splitEntityPositionInfo.Key][splitEntityPositionInfo.Value]
                        = _mainConfig.Icons.FreeSpinSplitIconId;
                }
            );

            animationActions.Add(splitAnimationAction);
            animationActions.Add(convertScatterAction);
        }

        // SeriesAction makes the symbols split one at a time: each animation and its conversion
        // finish before the next symbol starts.
        var startActionSafeAsync = new SeriesAction(animationActions);

        return animationActions.Any()
            ? _framePulse.StartActionSafeAsync(startActionSafeAsync, token).WithCancellation(token)
            : Task.CompletedTask;
    }

    public Task AnimateScatSymbolsAsync(CancellationToken token)
    {
        var scattersEntityPositionToAnimate = _responseProvider.Current.ScatIconsFeatureActive;

        if (!scattersEntityPositionToAnimate.Any())
        {
            return Task.CompletedTask;
        }

        var animationActions = new List<AbstractIntervalAction>();

        var reelEngine = _multiReelEngine.ReelEngines.First(x => x.Active);

        foreach (var scattersEntityPosition in scattersEntityPositionToAnimate)
        {
            var scatterEntity = reelEngine.GetForceStopedEntity(scattersEntityPosition.Key, scattersEntityPosition.Value);

            var scatAnimationAction = new FuncIntervalAction(() => reelEngine.StartAnimation(scatterEntity, "anim"));

            animationActions.Add(scatAnimationAction);
        }
        
        animationActions.Add(new FuncIntervalAction(() => _icon11SoundNode.Value.PlaySound()));

        // The outer parallel also holds ScattersAnimationDelay, so the returned task waits for
        // that delay as well as for the animations.
        var startActionSafeAsync = new ParallelInterval(
            new ParallelInterval(animationActions),
            new DelayAction(ScattersAnimationDelay)
        );

        return animationActions.Any() ? _framePulse.StartActionSafeAsync(startActionSafeAsync, token).WithCancellation(token) : Task.CompletedTask;
    }
}
