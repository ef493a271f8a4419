/*
 * Computes anticipation for a reel view and publishes it. The icon ids to watch are fixed at
 * construction. The calculator comes from the provider on every call, so the current mode decides
 * which one runs. ProcessAnticipation calculates and passes the result to the anticipation
 * provider.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using ReelsEngine;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public class Slot309AnticipationController : IAnticipationController
    {
        private readonly IAnticipatorCalculatorProvider _calculatorProvider;

        private readonly IAnticipationProvider _anticipationProvider;

        public IList<int> AnticipatedIconIds { get; }

        public Slot309AnticipationController(
            IList<int> anticipatedIconIds,
            IAnticipatorCalculatorProvider calculatorProvider,
            IAnticipationProvider anticipationProvider)
        {
            AnticipatedIconIds = anticipatedIconIds;
            _calculatorProvider = calculatorProvider;
            _anticipationProvider = anticipationProvider;
        }

        public virtual AnticipationResult CalculateAnticipation(List<List<int>> viewReels)
        {
            // Materialises the calculator output into a list and wraps it in an
            // AnticipationResult.
            return new AnticipationResult(_calculatorProvider.GetAnticipatorCalculator.Calculate(AnticipatedIconIds, viewReels).ToList());
        }

        public virtual void ProcessAnticipation(List<List<int>> viewReels)
        {
            // Goes through the virtual CalculateAnticipation, so a subclass override changes what
            // gets published too.
            var result = CalculateAnticipation(viewReels);

            _anticipationProvider.Update(result);
        }
    }
}
