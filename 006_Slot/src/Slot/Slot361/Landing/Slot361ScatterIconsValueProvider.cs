/*
 * Converts a scatter icon's pay table prize into a coin value scaled by the current feature value.
 */
namespace TelmeRia.Slot.Slot.Slot361.Landing;
using System.Linq;
using System;
using System.Collections.Generic;

using Core.ReelNetAPI;
using Shared.Managers;
using Shared.Slot.EnvironmentComponents.Decorators;

public class Slot361ScatterIconsValueProvider
{
    private Lazy<IReadOnlyDictionary<int, PayTableItem>> _payTable;
    private readonly GameFeatureManager _betManager;

    public Slot361ScatterIconsValueProvider(IStartGameResponseProvider startGameResponseProvider,
        GameFeatureManager betManager
    )
    {
        _betManager = betManager;
        // Reading the pay table is deferred until the first GetIconValue call, so the start-game
        // response only has to exist by then.
        _payTable = new Lazy<IReadOnlyDictionary<int, PayTableItem>>(() => startGameResponseProvider.Response.Paytable);
    }

    public long GetIconValue(int iconId)
    {
        // Searches the pay table items by their Id field rather than by dictionary key.
        var item = _payTable.Value.Values.ToList().FirstOrDefault(x => x.Id == iconId);
        var value = item?.Prizes.FirstOrDefault();
        if (value == null)
        {
            // Returned when no pay table item has this id, or when it has no first prize.
            return 0;
        }
        
        // The first prize times the feature value, divided by 100. For example, a prize of 50 with
        // a feature value of 200 gives 100.
        return (value.Value * _betManager.FeatureValue) / 100;
    }
}
