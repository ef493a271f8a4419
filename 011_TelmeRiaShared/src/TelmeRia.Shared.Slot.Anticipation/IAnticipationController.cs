/*
 * Computes an AnticipationResult, the type IAnticipationProvider.Update takes, from a
 * List<List<int>> reel grid. ProcessAnticipation takes the same grid but returns nothing, and the
 * anticipated icon ids are exposed as a list.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Anticipation
{
    public interface IAnticipationController
    {
        IList<int> AnticipatedIconIds { get; }

        AnticipationResult CalculateAnticipation(List<List<int>> viewReels);

        void ProcessAnticipation(List<List<int>> viewReels);
    }
}
