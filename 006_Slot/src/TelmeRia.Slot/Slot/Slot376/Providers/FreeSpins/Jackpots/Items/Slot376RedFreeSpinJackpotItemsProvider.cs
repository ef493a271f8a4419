/*
 * Turns the server's map of position keys to jackpot id lists into a jackpots model, with one
 * entry per key holding its parsed grid point.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Jackpots;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins.Jackpots.Items;

public class Slot376RedFreeSpinJackpotItemsProvider : ISlot376RedFreeSpinJackpotItemsProvider
{
    public Slot376RedFreeSpinJackpotsModel Convert(Dictionary<string, List<int>> jackpotsResponse)
    {
        return new(
            jackpotsResponse.Select(jackpot => new Slot376RedFreeSpinJackpotInfo
            {
                Position = ConvertToPoint(jackpot.Key),
                JackpotIds = jackpot.Value
            }).ToList());
    }
    
    private Point ConvertToPoint(string position)
    {
        // Keys are split on underscores and only the second and third parts are read as x and y,
        // so "a_3_1" gives (3, 1); keys with fewer than three parts, or with non-numeric parts,
        // throw.
        string[] items = position.Split('_');
        int x = int.Parse(items[1]);
        int y = int.Parse(items[2]);
        return new Point(x, y);
    }
}
