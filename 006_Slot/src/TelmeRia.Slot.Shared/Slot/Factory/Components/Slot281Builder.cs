/*
 * Builds on the Slot273 setup and adjusts it for Slot281. After the Slot273 registration runs, it
 * removes two components, swaps the Slot273 total-win animation for the Slot237 one, and adds
 * Slot281's external-bonus and progress-bonus-end handlers.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot281.Bonus;
using TelmeRia.Slot.Slot.Slot281;
using TelmeRia.Slot.Slot.Slot273.Footer;
using TelmeRia.Slot.Slot.Slot237;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Fixes the module to Slot281BuilderModule, so callers that need no other module can use this
    /// non-generic form.
    /// </summary>
    public class Slot281Builder : Slot281Builder<Slot281BuilderModule>
    {
        public Slot281Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
    
    public class Slot281Builder<TModule>: Slot273Builder<TModule>
        where TModule: MultiEngineComponentsBuilderModule, new()
    {
        public Slot281Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        #region AddComponents

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<CustomBackgroundComponent>();
            
            // The Slot273 animation is replaced rather than removed and re-added, after the base
            // set has been registered.
            Bootstrapper.ReplaceComponent<Slot273TotalWinAnimationComponent, Slot237TotalWinAnimationComponent>();
            Bootstrapper
                .AddComponent<Slot281ExternalBonusCompletedComponent>()
                .AddComponent<Slot281ProgressBonusEndedComponent>();
        }

        #endregion
    }
}
