/*
 * Reads the multiplier feature items from the current spin response: all their values in response
 * order for the shuffle display, and the value of the first item marked won, where First throws if
 * no item is marked.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot276.Characters.WolfMan;

public class Slot276WolfManDataProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot276WolfManDataProvider(IResponseProvider<SpinResponse> responseProvider)
    {
        _responseProvider = responseProvider;
    }

    public IList<int> GetAllMultipliers()
    {
        return (from m in _responseProvider.Current.GetMultiplierFeature()
            select m.MultiplierValue).ToList();
    }

    public int GetWinMultiplier()
    {
        return _responseProvider.Current.GetMultiplierFeature().First((MultiplierMessageItem m) => m.Won).MultiplierValue;
    }
}
