/*
 * Builds fake reel strips. It copies the spun reels from the free-spin config while the slot is in
 * free spins, and from the regular config otherwise. Every position holding
 * FakeReelsIconIdToReplace (10 by default) is overwritten with a random sticky icon. The resulting
 * arrays go through the reels preparer with the graphics parameters. ToList copies each reel, so
 * the replacements never touch the config's own lists.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot321.Config;
using Monosyne.Ext.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.FakeReels;

internal class Slot321FakeReelsProvider : IFakeReelsProvider
{
    private readonly ISlotStateProvider _slotStateProvider;
    private readonly IGameConfig _gameConfig;
    private readonly Slot321MainConfig _mainConfig;
    private readonly IConfigReelsPreparer _reelsPreparer;
    private readonly IGraphicsSlotParams _slotParams;

    public Slot321FakeReelsProvider(ISlotStateProvider slotStateProvider, IGameConfig gameConfig,
        Slot321MainConfig mainConfig, IConfigReelsPreparer reelsPreparer, IGraphicsSlotParams slotParams) {
        _slotStateProvider = slotStateProvider;
        _gameConfig = gameConfig;
        _mainConfig = mainConfig;
        _reelsPreparer = reelsPreparer;
        _slotParams = slotParams;
    }

    public List<List<int>> GetFakeReels() {
        var fakeReels = GetDefaultFakeReels();
        var iconIdToReplace = _mainConfig.SlotConfig.FakeReelsIconIdToReplace;
        // Each position Find returns gets its own random draw, so two placeholders on one reel can
        // become different cash icons.
        fakeReels.Find(new[] { iconIdToReplace }).ForEach(i => fakeReels[i.Reel][i.Line] = GetRandomCashIcon());
        // Converts to jagged arrays because PrepareReels takes arrays; its result, not fakeReels,
        // is returned.
        return _reelsPreparer.PrepareReels(fakeReels.Select(i => i.ToArray()).ToArray(), _slotParams);
    }

    private List<List<int>> GetDefaultFakeReels() {
        return _slotStateProvider.IsFreespins ? GetFakeReelsFreeSpins() : GetFakeReelsBaseGame();
    }

    private List<List<int>> GetFakeReelsFreeSpins() {
        return _gameConfig.FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
    }

    private List<List<int>> GetFakeReelsBaseGame() {
        return _gameConfig.RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
    }

    private int GetRandomCashIcon() => _mainConfig.StickyConfig.Icons.RandomElement();
}
