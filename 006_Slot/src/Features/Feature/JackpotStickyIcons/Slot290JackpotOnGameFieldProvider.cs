/*
 * Finds the jackpot message in the current spin response that belongs to a given grid cell.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;

public class Slot290JackpotOnGameFieldProvider
{
    private readonly IReelEngine _reelEngine;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot290JackpotOnGameFieldProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider)
    {
        _reelEngine = reelEngine;
        _responseProvider = responseProvider;
    }

    public JackpotOnGameFieldMessage? GetJackpotMessageByPosition(Point position)
    {
        // Cells are numbered row by row: with 5 reels, cell (2, 1) is 1 * 5 + 2 = 7. A message
        // with position -1 matches every cell, and the first match in response order wins.
        return _responseProvider.Current.GetJackpotOnGameFieldFeatures().FirstOrDefault(j =>
            j.Position == -1
            || j.Position == position.Y * _reelEngine.ReelConfig.ReelCount + position.X);
    }
}
