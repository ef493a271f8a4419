using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot336.Configs;

namespace TelmeRia.Slot.Slot.Slot336.FakeReels;

/// <summary>
/// The reels that spin on slot 336: in the respins, the slot config's fake reels of the respin's base type (its respin
/// info by the response's respin mode, blue where none is named); else the regular slot's spinning reels.
/// </summary>
public class Slot336FakeReelsProvider : IFakeReelsProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ISlot336SlotConfig _slotConfig;
    private readonly Slot336ReSpinConfig _reSpinConfig;
    private readonly Slot336SwitcherConfig _switcherConfig;
    private readonly IMultiGameConfig _multiGameConfig;

    public Slot336FakeReelsProvider(IResponseProvider<SpinResponse> responseProvider, ISlot336SlotConfig slotConfig, Slot336ReSpinConfig reSpinConfig,
        Slot336SwitcherConfig switcherConfig, IMultiGameConfig multiGameConfig)
    {
        _responseProvider = responseProvider;
        _slotConfig = slotConfig;
        _reSpinConfig = reSpinConfig;
        _switcherConfig = switcherConfig;
        _multiGameConfig = multiGameConfig;
    }

    public List<List<int>> GetFakeReels()
    {
        var response = _responseProvider.Current;
        if (response?.ReSpinCount > 0)
        {
            var reSpinType = _reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId == response.ReSpinModeId)?.BaseReSpinType ?? Slot336Constants.BlueReSpin;
            if (_slotConfig.ReSpinsFakeReels.TryGetValue(reSpinType, out var reSpinReels))
            {
                return reSpinReels.Select(reel => reel.ToList()).ToList();
            }
        }

        var engine = _switcherConfig.GetModeEngineIndexes(_switcherConfig.RegularSlotMode).First();
        return _multiGameConfig.GameConfigs[engine].RegularSpinConfig.SpinedReels.Select(reel => reel.ToList()).ToList();
    }
}
