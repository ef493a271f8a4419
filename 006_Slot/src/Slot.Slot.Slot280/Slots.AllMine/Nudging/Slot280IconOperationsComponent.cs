/*
 * Points the Slot190 icon operations at one engine of the multi-engine setup. That engine is the
 * first index configured for FreeSpinsMode3, and it is used for both the reel engine and its icon
 * enumerator.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.Nudging;

using Slot.Slot190;
using SlotConfiguration;
using Shared.Slot.MultiEngine;
using Shared.Slot.EnvironmentComponents.Decorators;
using SlotSwitcher.SlotModes;
using System.Linq;

internal class Slot280IconOperationsComponent(
    Slot280SlotConfigurator slotConfigurator,
    IMultiReelEngine multiReelEngine,
    IMultiEngineIconEnumerators iconEnumerators) : Slot190IconOperationsComponent
{
    private readonly IMultiReelEngine _multiReelEngine = multiReelEngine;
    private readonly IMultiEngineIconEnumerators _iconEnumerators = iconEnumerators;
    private readonly int _engineIndex =
        slotConfigurator.GetEngineIndexesByMode(Slot280GameMode.FreeSpinsMode3).First();

    protected override void InitReelEngine() =>
        _reelEngine = _multiReelEngine.ReelEngines[_engineIndex];

    protected override void InitIconEnumerator() =>
        _iconEnumerator = (global::ReelsEngine.IIconMovingEnumerator)_iconEnumerators.IconEnumerators[_engineIndex];
}
