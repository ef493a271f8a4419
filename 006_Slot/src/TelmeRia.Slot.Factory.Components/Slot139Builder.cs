/*
 * Machine 139 takes the whole setup of Slot125Builder unchanged. Only the module type passed as
 * the generic argument differs, so its components are those of machine 125 plus whatever that
 * module supplies.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot139Builder : Slot125Builder<BootstrapperModules.Slot139BuilderModule>
    {
        public Slot139Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
