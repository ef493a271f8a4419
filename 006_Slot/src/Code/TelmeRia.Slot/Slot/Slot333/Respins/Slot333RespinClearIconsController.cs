/*
 * Writes the configured empty icon id straight into the first two positions of every reel on each
 * reel engine after the first.
 */
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot326.Config;

namespace TelmeRia.Slot.Slot.Slot333.Respins;

public class Slot333RespinClearIconsController
{
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly ISlotSwitcherModesEngineConfig _slotSwitchEngineConfig;
    private readonly ISlot326BaseConfig _baseConfig;

    public Slot333RespinClearIconsController(IMultiReelEngine multiReelEngine, ISlotSwitcherModesEngineConfig slotSwitchEngineConfig,
        ISlot326BaseConfig baseConfig)
    {
        _multiReelEngine = multiReelEngine;
        _slotSwitchEngineConfig = slotSwitchEngineConfig;
        _baseConfig = baseConfig;
    }

    public void ClearIconPositionOnReel()
    {
        var modeId = _slotSwitchEngineConfig.RespinSlotMode;
        // Skip(1) leaves the first engine untouched; with a single engine nothing is written.
        foreach (var reelEngine in _multiReelEngine.ReelEngines.Skip(1))
        {
            for (int i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
            {
                // Positions 0 and 1 are forced per reel, e.g. 5 reels on two extra engines gives
                // 20 writes; later positions keep their icons.
                reelEngine.ForceSetIconId(i, 0, _baseConfig.EmptyIconId);
                reelEngine.ForceSetIconId(i, 1, _baseConfig.EmptyIconId);
            }
        }
    }
}
