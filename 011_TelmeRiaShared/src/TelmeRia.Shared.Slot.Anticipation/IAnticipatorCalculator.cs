/*
 * Produces per-reel results from anticipated icon ids and the same List<List<int>> reel grid that
 * IAnticipationController takes.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Anticipation
{
    public interface IAnticipatorCalculator
    {
        IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels);
    }
}
