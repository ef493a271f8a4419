using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Anticipation
{
    /// <summary>
    /// Finds the anticipation of a spin for its icons with its calculator, and gives it to its provider,
    /// which makes the reels' anticipators when the reels stop.
    /// </summary>
    public class AnticipationController : IAnticipationController
    {
        private readonly IAnticipatorCalculator _calculator;
        private readonly IAnticipationProvider _anticipationProvider;

        public IList<int> AnticipatedIconIds { get; }

        public AnticipationController(IList<int> anticipatedIconIds, IAnticipatorCalculator calculator,
            IAnticipationProvider anticipationProvider)
        {
            AnticipatedIconIds = anticipatedIconIds;
            _calculator = calculator;
            _anticipationProvider = anticipationProvider;
        }

        public virtual AnticipationResult CalculateAnticipation(List<List<int>> viewReels)
        {
            return new AnticipationResult(_calculator.Calculate(AnticipatedIconIds, viewReels));
        }

        public void ProcessAnticipation(List<List<int>> viewReels)
        {
            _anticipationProvider.Update(CalculateAnticipation(viewReels));
        }
    }
}
