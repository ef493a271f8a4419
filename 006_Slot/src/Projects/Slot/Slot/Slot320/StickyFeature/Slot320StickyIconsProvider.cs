/*
 * Lists the positions that should receive a new sticky icon. It scans the current response grid
 * across the active reels and the configured rows, and yields every cell whose icon is configured
 * as sticky and not yet held. Because it is an iterator, the response and holder are read only
 * while a caller enumerates it.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.Configs;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

public class Slot320StickyIconsProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot320StickyIconsHolder _holder;
    private readonly ISlot320StickyIconConfig _stickyIconConfig;
    private readonly Slot320BonusStateHolder _stateHolder;
    private readonly ISlot320RespinsConfig _reSpinsConfig;

    public Slot320StickyIconsProvider(IResponseProvider<SpinResponse> responseProvider, Slot320StickyIconsHolder holder, ISlot320StickyIconConfig stickyIconConfig, 
        Slot320BonusStateHolder stateHolder, ISlot320RespinsConfig reSpinsConfig)
    {
        _responseProvider = responseProvider;
        _holder = holder;
        _stickyIconConfig = stickyIconConfig;
        _stateHolder = stateHolder;
        _reSpinsConfig = reSpinsConfig;
    }

    public IEnumerable<IconIndex> GetStickyIcons()
    {
        var reels = _responseProvider.Current.ViewReels;
        for (int reel = 0; reel < GetCurrentActiveReels(); reel++)
        {
            for (int line = 0; line < _reSpinsConfig.RowsCount; line++)
            {
                if (!_holder.IsExist(new Monosyne.Point(reel, line)) && IsStickable(reels[reel][line]))
                {
                    // The position and icon id come from the current response.
                    yield return new IconIndex(reel, line, reels[reel][line], true);
                }
            }
        }
    }

    private int GetCurrentActiveReels()
    {
        var state = _stateHolder.GetState();
        // Example: with ColumnCount 6 and BonusReelState 1, four reels (0 to 3) are scanned; a
        // state of 0 scans five.
        return _reSpinsConfig.ColumnCount - state.BonusReelState - 1;

    }
    private bool IsStickable(int iconId)
    {
        return _stickyIconConfig.StickyIcons.Contains(iconId);
    }
}
