/*
 * Supplies the reels effect as the "shake" animation of the ReSpinsMode3 switcher holder node in
 * the slot scene.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.LockItLink;

using TelmeRia.Slot.Components.ReelsEffects;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Scene;
using Monosyne.Ext;
using System;
using SlotConfiguration;
using System.Linq;
using SlotSwitcher.SlotModes;

internal class Slot280ShakeReelEffect : IReelsEffect
{
    private readonly Lazy<ControlNode> _shakeEffectNode;
    private const string ShakeStateName = "shake";

    public Slot280ShakeReelEffect(Slot280SlotConfigurator slotConfigurator, ISlotSceneProvider slotSceneProvider)
    {
        // First throws if no configuration has ReSpinsMode3. The holder name is read here, but the
        // node is only looked up on the first GetEffectAction call.
        var config = slotConfigurator.SlotConfigurations.First(x => x.Mode == Slot280GameMode.ReSpinsMode3);
        var holderName = config.SwitcherConfig.HolderName;
        _shakeEffectNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(holderName));
    }

    public AbstractIntervalAction GetEffectAction() => _shakeEffectNode.Value.GetAnimation(ShakeStateName);
}
