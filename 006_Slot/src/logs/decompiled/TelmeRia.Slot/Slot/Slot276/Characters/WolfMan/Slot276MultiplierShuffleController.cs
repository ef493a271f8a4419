/*
 * Plays the multiplier reveal inside the feature info panel: the multipliers from the current spin
 * response are shuffled and each is shown in turn, held for the configured delay on the
 * frame-pulse timer. Then the winning multiplier is written and the panel's anim event is awaited.
 * Both the text and the animation node are searched inside one lazily found container.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.WolfMan;

public class Slot276MultiplierShuffleController
{
    private readonly Slot276WolfManDataProvider _wolfManDataProvider;

    private readonly ISlot276WolfManConfig _wolfManConfig;

    private readonly IFramePulse _framePulse;

    private readonly Lazy<AbstractTextRendererNode> _multiplier;

    private readonly Lazy<ControlNode> _multiplierStm;

    public Slot276MultiplierShuffleController(ISlotSceneProvider sceneProvider, Slot276WolfManDataProvider wolfManDataProvider, ISlot276WolfManConfig wolfManConfig, IFramePulse framePulse)
    {
        _wolfManDataProvider = wolfManDataProvider;
        _wolfManConfig = wolfManConfig;
        _framePulse = framePulse;
        // The container Lazy is local and captured by both child lookups, so the scene search for
        // feature_info runs at most once.
        Lazy<ControlNode> container = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("feature_info"));
        _multiplier = new Lazy<AbstractTextRendererNode>(() => container.Value.FindById<AbstractTextRendererNode>("fs_count"));
        _multiplierStm = new Lazy<ControlNode>(() => container.Value.FindById<ControlNode>("fs_count_anim"));
    }

    public async Task ShuffleMultipliersAsync(CancellationToken token)
    {
        IList<int> inputs = _wolfManDataProvider.GetAllMultipliers();
        // Shuffle is given the full list count as its second argument.
        IList<int> shuffledMultipliers = TelmeRia.Shared.Utils.Shuffle(inputs, inputs.Count);
        foreach (int multiplier in shuffledMultipliers)
        {
            _multiplier.Value.TextRenderer.Text = $"{multiplier}x";
            await GameTimer.Wait(_wolfManConfig.DelayBetweenMultipliers, _framePulse, token).WithCancellation(token);
        }
        // After the cycle the text is overwritten with the won value, for example 3x, so the last
        // shuffled entry does not stay on screen.
        _multiplier.Value.TextRenderer.Text = $"{_wolfManDataProvider.GetWinMultiplier()}x";
        await _multiplierStm.Value.PostStateMachineEventAsync("anim", token);
    }
}
