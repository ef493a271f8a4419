/*
 * Lists, for each grid position, the jackpot ids placed there during red free spins.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Jackpots;

public class Slot376RedFreeSpinJackpotInfo
{
    public Point Position;
    /// <summary>
    /// Starts as null under the null-forgiving operator, so it is non-null only once it is set.
    /// </summary>
    public List<int> JackpotIds { get; set; } = null!;
}

public class Slot376RedFreeSpinJackpotsModel
{
    public Slot376RedFreeSpinJackpotsModel(List<Slot376RedFreeSpinJackpotInfo> jackpots)
    {
        this.Jackpots = jackpots;
    }
    public List<Slot376RedFreeSpinJackpotInfo> Jackpots { get; set; }
}
