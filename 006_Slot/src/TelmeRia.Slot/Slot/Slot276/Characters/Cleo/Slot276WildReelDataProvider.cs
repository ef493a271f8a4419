/*
 * Finds which reels of the current spin response are entirely wild and whether that count is even.
 * Every call reads the response afresh, so results follow the latest spin.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

public class Slot276WildReelDataProvider
{
    private readonly IResponseProvider<SpinResponse> _response;
    private readonly ISlot276RegularConfig _config;

    public Slot276WildReelDataProvider(IResponseProvider<SpinResponse> response, ISlot276RegularConfig config)
    {
        _response = response;
        _config = config;
    }

    public IList<int> GetWildReels()
    {
        var wildReels = new List<int>();

        for (var i = 0; i < _config.ReelCount; i++)
        {
            // A reel counts only if every symbol in its view column equals WildIcon; one other
            // symbol excludes it.
            if (_response.Current.ViewReels[i].All(x => x == _config.WildIcon))
            {
                wildReels.Add(i);
            }
        }

        return wildReels;
    }

    /// <summary>
    /// Example: ReelCount 5 with reels 1 and 3 fully wild gives [1, 3], count 2, so true; no wild
    /// reels gives 0, also true.
    /// </summary>
    public bool IsEvenReelsCount()
    {
        return GetWildReels().Count % 2 == 0;
    }
}
