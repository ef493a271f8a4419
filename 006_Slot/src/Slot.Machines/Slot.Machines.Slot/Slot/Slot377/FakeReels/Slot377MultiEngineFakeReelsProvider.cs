/*
 * Supplies each engine's fake reel strips from the multi-game config, choosing between free-spin
 * and regular strips by a condition. GetFakeReels chooses by whether the game is currently in base
 * mode, while GetFakeReelsBeforeSpin chooses by whether the next spin is a free spin. Every result
 * is a new list of new inner lists, so callers may edit it in place without changing the config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot377.Conditions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot377.FakeReels;

public class Slot377MultiEngineFakeReelsProvider : ISlot377MultiEngineFakeReelsProvider, IMultiEngineFakeReelsProvider,
    IFakeReelsProvider
{
    private readonly IMultiGameConfig _multiGameConfigs;
    private readonly ICondition _nextSpinIsFreeSpin;
    private readonly ICondition _isBaseGameMode;

    public Slot377MultiEngineFakeReelsProvider(IMultiGameConfig multiGameConfigs, IConditionProvider conditionProvider)
    {
        _multiGameConfigs = multiGameConfigs;
        _nextSpinIsFreeSpin = conditionProvider.GetCondition<ICondition>(Slot377ConditionConstants.IsNextSpinFreeSpin);
        _isBaseGameMode = conditionProvider.GetCondition<ICondition>("IsBaseGameMode");
    }

    public List<List<int>> GetFakeReels()
    {
        // The parameterless form serves engine 0 only.
        return GetFakeReels(0);
    }

    public List<List<int>> GetFakeReels(int index)
    {
        if (!_isBaseGameMode.IsSatisfied())
            return GetFakeReelsFreeSpins(index);
        return GetFakeReelsBaseGame(index);
    }

    public List<List<int>> GetFakeReelsBeforeSpin(int index)
    {
        // Before a spin, the choice follows the type of the upcoming spin rather than the current
        // mode.
        if (!_nextSpinIsFreeSpin.IsSatisfied())
            return GetFakeReelsBaseGame(index);
        return GetFakeReelsFreeSpins(index);
    }

    public List<List<int>> GetFakeReelsFreeSpins(int index)
    {
        // The index selects the engine's entry in GameConfigs; each inner strip is copied with
        // ToList.
        return _multiGameConfigs.GameConfigs[index].FreeSpinConfig.SpinedReels
           .Select(l => l.ToList()).ToList();
    }

    private List<List<int>> GetFakeReelsBaseGame(int index)
    {
        return _multiGameConfigs.GameConfigs[index].RegularSpinConfig.SpinedReels
           .Select(l => l.ToList()).ToList();
    }
}
