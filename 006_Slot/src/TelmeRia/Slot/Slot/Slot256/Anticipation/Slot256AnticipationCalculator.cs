/*
 * Gates anticipation on wilds. The wild calculator first runs over the visible reels with the wild
 * ids, and only if it returns any reel result does the general calculator run with the requested
 * icons. The two calculators and the wild id list are injected.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Anticipation;

namespace TelmeRia.Slot.Slot.Slot256.Anticipation
{
    public class Slot256AnticipationCalculator : IAnticipatorCalculator
    {
        private readonly IAnticipatorCalculator _wildCalculator;
        private readonly IAnticipatorCalculator _allCalculator;
        private readonly IList<int> _wildIds;

        public Slot256AnticipationCalculator(IAnticipatorCalculator wildCalculator, IAnticipatorCalculator allCalculator, IList<int> wildIds)
        {
            _wildCalculator = wildCalculator;
            _allCalculator = allCalculator;
            _wildIds = wildIds;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            // The wild check ignores anticipatedIcons and uses the injected wild ids instead.
            var wildAnticipationResults = _wildCalculator.Calculate(_wildIds, viewReels);
            // With no wild result the method returns an empty array, so no reel anticipates.
            if (!wildAnticipationResults.Any())
                return new IReelAnticipationResult[0];

            return _allCalculator.Calculate(anticipatedIcons, viewReels);
        }
    }
}
