/*
 * Builds the Slot111 component pipeline on top of the dynamic state machine builder. After the
 * base registration it adds the Slot111 progressive, free-spins, tooltip, random-multiplier and
 * win-clearing components, a default icon draw order and a Slot94 anticipator icon activator. It
 * then reorders the existing components: the footer sound, the random voice, the common wild
 * activator and the start-slot animation.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot111;
using TelmeRia.Slot.Slot.Slot94;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Binds the generic builder to Slot111BuilderModule, so callers can create it without a type
    /// argument.
    /// </summary>
    public class Slot111Builder : Slot111Builder<Slot111BuilderModule>
    {

        public Slot111Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

    }

    /// <summary>
    /// The constraint allows Slot111BuilderModule or any type derived from it, so a derived game
    /// can reuse this pipeline with its own module.
    /// </summary>
    public class Slot111Builder<T> : DynamicGameStateMachineIocBuilder<T>
        where T : Slot111BuilderModule, new()
    {

        public Slot111Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Slot111 unique components
            Bootstrapper
                .AddComponent<Slot111ProgressiveComponent>()
                .AddComponent<Slot111FreeSpinsComponent>()
                .AddComponent<Slot111TooltipComponent>()
                .AddComponent<Slot111RandomMultiplierComponent>()
                .AddComponent<Slot111CleanWinOnStartFreeSpinsComponent>()
				.AddComponent<DefaultIconsDrawOrderComponent>()
				.AddComponent<Slot94AnticipatorIconActivatorComponent>();

			// The common wild activator is kept and moved after ScaleComponent, not removed, and
			// the start-slot animation is placed before StartBonusComponent.
			Bootstrapper
			   .MoveBefore<FooterComponent, FooterSoundComponent>()
			   .InsertAfter<RandomVoiceComponent, StateMachineFreeDoubleXpComponent>()
               .MoveAfter<CommonWildActivatorComponent, ScaleComponent>()
               .InsertBefore<StartSlotAnimationV3Component, StartBonusComponent>();
        }
    }
}
