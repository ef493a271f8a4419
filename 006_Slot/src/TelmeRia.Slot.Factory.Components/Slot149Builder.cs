/*
 * Builds machine 149's component set by running the full Slot137 builder setup for the Slot149
 * module, then adding one extra free spins background component.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot149.Animations;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot149Builder : Slot137Builder<BootstrapperModules.Slot149BuilderModule>
    {
        public Slot149Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // This runs only after the base call has finished its registrations, so it adds to the
            // inherited Slot137 set rather than being part of it.
            Bootstrapper.AddComponent<Slot149AdditionalFreeSpinsBgComponent>();
        }
    }
}
