/*
 * Scopes the Slot124 ordinary nudging to the FreeSpinsMode3 engine. Its reel engine, view reels
 * and win lines are all taken from the multi-engine holders at that one index.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.Nudging;

using Core;
using Core.ReelNetAPI.Model;
using TelmeRia.Slot.MultiEngine;
using Slot.Slot124;
using SlotConfiguration;
using SlotSwitcher.SlotModes;
using System.Collections.Generic;
using System.Linq;
using Shared.Slot.MultiEngine;

internal class Slot280OrdinaryNudgingComponent(
    Slot280SlotConfigurator slotConfigurator,
    IMultiReelEngine multiReelEngine,
    IMultiEngineResponseHolder responseHolder,
    IIconOperationsComponent iconOperationsComponent,
    ISlotActionsHelper freezeComponent,
    IList<int> nudgingIcons) : Slot124OrdinaryNudgingComponent(iconOperationsComponent, freezeComponent, nudgingIcons)
{
    private readonly IMultiReelEngine _multiReelEngine = multiReelEngine;
    private readonly IMultiEngineResponseHolder _responseHolder = responseHolder;
    /// <summary>
    /// Resolved once when the component is built. First throws if the mode has no engine index.
    /// </summary>
    private readonly int _engineIndex =
        slotConfigurator.GetEngineIndexesByMode(Slot280GameMode.FreeSpinsMode3).First();

    protected override ReelEngine ReelEngine => _multiReelEngine.ReelEngines[_engineIndex];

    /// <summary>
    /// Read again on each access, so it reflects whatever sub-response the holder has at that
    /// moment.
    /// </summary>
    protected override List<List<int>> ViewReels => _responseHolder.SubViewReels[_engineIndex];

    protected override List<Line> WinLines => _responseHolder.SubWinLines[_engineIndex];
}
