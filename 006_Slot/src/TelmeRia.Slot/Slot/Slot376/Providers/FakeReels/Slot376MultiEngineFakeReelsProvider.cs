/*
 * Supplies the symbol strips shown while the reels spin, chosen from the latest spin response.
 * During free spins it reads the strips for the current mode from the game's own config and passes
 * them, with the slot parameters, through the reels preparer. Otherwise it copies the regular-spin
 * strips of one game config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot376.Providers.FakeReels;

public class Slot376MultiEngineFakeReelsProvider : IMultiEngineFakeReelsProvider
{
    private readonly IMultiGameConfig _multiGameConfigs;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IConfigReelsPreparer _multiConfigReelsPreparer;
    private readonly IGraphicsSlotParams _slotParams;
    private readonly Slot376MainConfig _customGameConfig;

    public Slot376MultiEngineFakeReelsProvider(
        IMultiGameConfig multiGameConfigs,
        IResponseProvider<SpinResponse> responseProvider,
        IConfigReelsPreparer multiConfigReelsPreparer,
        IGraphicsSlotParams slotParams,
        Slot376MainConfig customGameConfig)
    {
        _multiGameConfigs = multiGameConfigs;
        _responseProvider = responseProvider;
        _multiConfigReelsPreparer = multiConfigReelsPreparer;
        _slotParams = slotParams;
        _customGameConfig = customGameConfig;
    }

    public List<List<int>> GetFakeReels()
    {
        // A missing current response makes the lifted comparison false, so the base-game strips of
        // config 0 are used.
        if(_responseProvider.Current?.CurrentFreeSpins > 0)
        {
            return GetFakeReelsFreeSpins();
        }

        return GetFakeReelsBaseGame(0);
    }

    public List<List<int>> GetFakeReels(int index)
    {
        return GetFakeReelsBaseGame(index);
    }

    private List<List<int>> GetFakeReelsBaseGame(int index)
    {
        // Each strip is copied into a new list, so callers can change the result without touching
        // the config.
        return _multiGameConfigs.GameConfigs[index].RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
    }

    private List<List<int>> GetFakeReelsFreeSpins()
    {
        // The string form of the mode id is the key into the free-spin strip table, and the rows
        // become jagged arrays for the preparer.
        return _multiConfigReelsPreparer.PrepareReels(_customGameConfig.FreeSpinsFakeReels[_responseProvider.Current.freeSpinModeId.ToString()].Select(l => l.ToArray()).ToArray(), _slotParams);
    }
}
