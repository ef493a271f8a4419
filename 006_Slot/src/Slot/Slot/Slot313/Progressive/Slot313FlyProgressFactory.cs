/*
 * Builds the icon object that flies toward a progress target. It creates and initializes an
 * IconFlyObjectControl for the icon's drawable, applies the fly duration from the progressive
 * config, and places it at the icon's position on the reels of the engine chosen by the switcher's
 * current mode. The processor then moves the control and removes it when done.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Resources;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using Monosyne.Models;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot313.Progressive;

public class Slot313FlyProgressFactory : ISlot237FlyProgressFactory
{
    private readonly Slot286ProgressiveConfig _chestConfig;
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly ISlotUiControlFactory _slotUiControlFactory;
    private readonly ISlotSwitcher _slotSwitcher;

    public Slot313FlyProgressFactory(Slot286ProgressiveConfig chestConfig, IMultiReelEngine multiReelEngine, ISlotUiControlFactory slotUiControlFactory, ISlotSwitcher slotSwitcher)
    {
        _chestConfig = chestConfig;
        _multiReelEngine = multiReelEngine;
        _slotUiControlFactory = slotUiControlFactory;
        _slotSwitcher = slotSwitcher;
    }

    public async Task<IFlyObjectControl> CreateAsync(IconIndex icon, TransformModel origin, TransformModel target, CancellationToken token)
    {
        // The drawable index selects which icon graphic the fly control shows.
        var flyObjectControl = await _slotUiControlFactory.CreateAndInitializeAsync<IconFlyObjectControl>(token, icon.DrawableIndex);
        // Stops here with a cancellation if the async creation produced no control.
        flyObjectControl.ThrowCanceledIfNull();
        
        flyObjectControl.SetFlyDuration(_chestConfig.FlyDuration);
        // CurrentMode is used as an index into ReelEngines, so it must be a valid engine index.
        // The start point is the icon's spot on the reels, not the origin argument.
        flyObjectControl.SetPosition(_multiReelEngine.ReelEngines[_slotSwitcher.CurrentMode].GetIconPositionOnReels(icon));
        
        return flyObjectControl;
    }
}
