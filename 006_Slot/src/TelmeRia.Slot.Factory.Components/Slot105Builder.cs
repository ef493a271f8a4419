/*
 * Builds the Slot105 component pipeline on top of the common state machine builder. The generic
 * class holds all the setup, and the non-generic class fixes its module type. After the base
 * registration it swaps in a TexasOil action plan builder, places the surprise-wilds animation
 * before the footer sound, adds the start-slot and random-sound components and removes the common
 * wild activator.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot105;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Binds the generic builder to Slot105BuilderModule, so callers can create it without a type
    /// argument.
    /// </summary>
    public class Slot105Builder : Slot105Builder<Slot105BuilderModule>
    {
        public Slot105Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// Kept generic so that another module deriving from CommonGameStateMachineBuilderModule can
    /// reuse this pipeline.
    /// </summary>
    public class Slot105Builder<TModule> : CommonGameStateMachineBuilderNew<TModule> where TModule : CommonGameStateMachineBuilderModule, new()
    {
        public Slot105Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {}

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Replaces the base action plan builder with its generic form, parameterized by
            // TexasOilActionPlanBuilder.
            Bootstrapper
                .ReplaceComponent<BaseActionPlanBuilderComponent, BaseActionPlanBuilderComponent<TexasOilActionPlanBuilder>>();
            Bootstrapper
                .InsertBefore<TexasOilSurpriseWildsAmimationComponent, FooterSoundComponent>();

            Bootstrapper
                .AddComponent<StartSlotAnimationV3Component>()
                .AddComponent<RandomSlotSoundsComponent>();

            // The common wild activator is removed after the additions above, so it does not
            // remain in this game's pipeline.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
        }
    }
}
