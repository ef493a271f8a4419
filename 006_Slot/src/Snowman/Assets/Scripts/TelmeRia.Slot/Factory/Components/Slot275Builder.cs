/*
 * Defines the Slot275 component setup as a generic dynamic state-machine builder, which the
 * non-generic class closes over Slot275BuilderModule. After the base setup it drops the common
 * wild activator and appends the jackpot, watermark, sound and draw-order components one call at a
 * time.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot275.Jackpot;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot275Builder : Slot275Builder<Slot275BuilderModule>
    {
        public Slot275Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
    
    /// <summary>
    /// The constraint admits Slot275BuilderModule, or a subclass of it, with a parameterless
    /// constructor, so derived builders can extend the module.
    /// </summary>
    public class Slot275Builder<T> : DynamicGameStateMachineIocBuilder<T> where T : Slot275BuilderModule, new()
    {
        public Slot275Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.AddComponent<Slot275JackpotComponent>();
            Bootstrapper.AddComponent<WatermarkComponent>();
            Bootstrapper.AddComponent<AutoSpinsFreeSpinsSoundComponent>();
            Bootstrapper.AddComponent<RandomSlotSoundsComponent>();
            Bootstrapper.AddComponent<DefaultIconsDrawOrderComponent>();
            Bootstrapper.AddComponent<ConditionalWelcomeSoundComponent>();
        }
    }
}
