/*
 * Maps the jackpot icon ids 26 to 29 to the popup type names used to pick a jackpot popup.
 */
namespace TelmeRia.Slot.Slot.Slot361.Jackpot;
using System.Collections.Generic;

using Shared.Popups.Jackpot.Mapping;

public class Slot361DefaultJackpotPopupTypeMapping : IJackpotPopupTypeMapping
{
    private readonly IDictionary<int, string> _jackpotTypeMapping;

    public Slot361DefaultJackpotPopupTypeMapping()
    {
        _jackpotTypeMapping = new Dictionary<int, string>()
        {
            {26, "mini"},
            {27, "minor"},
            {28, "major"},
            {29, "mega"},
        };
    }

    public string GetType(int jackpotId)
    {
        // The dictionary indexer throws KeyNotFoundException for any id outside 26 to 29.
        return _jackpotTypeMapping[jackpotId];
    }
}
