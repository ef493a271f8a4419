/*
 * Defines the slot 211 builder in two layers: a generic multi-engine builder that takes the module
 * as a type parameter, and a closed subclass that binds it to Slot211BuilderModule. The override
 * extends the base set with a reel engine and with landing, win, sound, popup, multiplier and
 * jackpot-tooltip components. It then removes the free double XP state-machine component and
 * anchors a jackpot component before the rate-us one.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot211;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// The class is generic so a subclass can pair this component list with another
    /// MultiEngineComponentsBuilderModule type; Slot211Builder below fixes the module.
    /// </summary>
    public class Slot211Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule> where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot211Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {

        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            // Only the reel engine call passes an argument (0). Slot203JackpotTooltipComponent is
            // reused from the slot 203 namespace rather than being specific to slot 211.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<Slot203JackpotTooltipComponent>()
                .AddComponent<Slot211MultiplierFeatureComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<ConditionalRandomSlotSoundComponent>();

            Bootstrapper.RemoveComponent<StateMachineFreeDoubleXpComponent>();
            Bootstrapper.InsertBefore<Slot211JackpotComponent, StateMachineRateUsComponent>();
        }
    }

    public class Slot211Builder : Slot211Builder<Slot211BuilderModule>
    {
        public Slot211Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
