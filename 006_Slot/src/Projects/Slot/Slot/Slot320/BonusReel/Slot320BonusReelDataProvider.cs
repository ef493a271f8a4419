/*
 * Adjusts bonus-reel results for the super respins mode. When the "CurrentRsIsSuperRs" condition
 * holds, it halves the current response's win amount and scatter free-spin count, and it remaps
 * each bonus reel icon to its respins counterpart. Otherwise every value passes through unchanged.
 * The condition is checked on every call, so results follow the current state and not the state at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.Slot.Slot320.Configs;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot320.BonusReel;

public class Slot320BonusReelDataProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    /// <summary>
    /// Looked up by name once in the constructor and evaluated on each call.
    /// </summary>
    private readonly ICondition _isSuperRsCondition;
    private readonly Slot320BonusWheelIconConfig _wheelIconConfig;
    private readonly ICashIconsController<Slot221CashIconItem> _cashIconsController;

    public Slot320BonusReelDataProvider(IResponseProvider<SpinResponse> responseProvider, Slot320BonusWheelIconConfig wheelIconConfig, IConditionProvider conditionProvider, ICashIconsController<Slot221CashIconItem> cashIconsController)
    {
        _responseProvider = responseProvider;
        _isSuperRsCondition = conditionProvider.GetCondition<ICondition>("CurrentRsIsSuperRs");
        _wheelIconConfig = wheelIconConfig;
        _cashIconsController = cashIconsController;
    }

    public long GetWinAmount()
    {
        var winAmount = _responseProvider.Current.WinAmount;
        if(!_isSuperRsCondition.IsSatisfied()) 
            return winAmount;
        // Integer division drops the remainder, so an odd amount such as 1001 becomes 500.
        return winAmount / 2;
    }

    public int GetFreeSpins()
    {
        // Only the first win line is looked at; with no lines, or a first line that is not a
        // scatter, the result is 0.
        var line = _responseProvider.Current.WinLines.FirstOrDefault();
        if (line is { IsScatter: true })
        {
            if(!_isSuperRsCondition.IsSatisfied()) 
                return line.FreeSpinsCount;
            // Truncates the same way, so 15 free spins become 7.
            return line.FreeSpinsCount / 2;
        }

        return 0;
    }

    public List<int> GetBonusReelIcons(List<int> initialValues)
    {
        // Outside super respins the caller's own list instance is returned, not a copy.
        if(!_isSuperRsCondition.IsSatisfied()) 
            return initialValues;

        // The cash icons are copied into a list once per call, and every icon mapped in that call
        // shares this one snapshot.
        var cashIcons = _cashIconsController.Icons.ToList();
        return initialValues.Select(initialValue => GetMappedIcon(cashIcons, initialValue)).ToList();
    }

    private int GetMappedIcon(List<Slot221CashIconItem> cashIcons, int initialValue)
    {
        // An entry in the config mapping always wins over the cash-icon lookup below.
        if (_wheelIconConfig.WheelSuperRespinsToRespinsIconMapping.ContainsKey(initialValue))
        {
            return _wheelIconConfig.WheelSuperRespinsToRespinsIconMapping[initialValue];
        }
        
        if (cashIcons.Count > 0)
        {
            var response = cashIcons.FirstOrDefault(x => x.IconId == initialValue);
            if (response != null)
            {
                // A cash icon worth 200 maps to the first icon at or above
                // BonusWheelStartingIconIndex whose TotalWin is 100; the halving is integer
                // division.
                var matchedItem = cashIcons.FirstOrDefault(x => x.IconId >= _wheelIconConfig.BonusWheelStartingIconIndex && x.TotalWin == response.TotalWin / 2);
                if (matchedItem != null)
                {
                    return matchedItem.IconId;
                }
            }
        }
        // Used when there is no mapping, no matching cash icon, or no half-value partner.
        return initialValue;
    }
}
