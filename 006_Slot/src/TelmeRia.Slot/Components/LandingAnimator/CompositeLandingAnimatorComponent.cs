using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// Brings the machine's landing animators (registered as <see cref="ILandingAnimator"/>) into the slot: the first
    /// inner component is the after-stop delay that waits for the longest landing, the landing animators that are
    /// components follow it. Runs every inner runner component when the slot runs its runners.
    /// </summary>
    public class CompositeLandingAnimatorComponent : CompositeSlotComponent, IRunnerComponent
    {
        public CompositeLandingAnimatorComponent(IList<ILandingAnimator> landingAnimators)
            : base(CreateInnerComponents(landingAnimators))
        {
        }

        private static IList<ISlotComponent> CreateInnerComponents(IList<ILandingAnimator> landingAnimators)
        {
            var innerComponents = new List<ISlotComponent> { new AfterStopDelayComponent(landingAnimators) };
            innerComponents.AddRange(landingAnimators.OfType<ISlotComponent>());
            return innerComponents;
        }

        public void Run(Awaiter<bool> awaiter)
        {
            foreach (var runner in InnerComponents.OfType<IRunnerComponent>())
            {
                runner.Run(awaiter);
            }
        }
    }
}
