/*
 * Defines the Slot231 builder in two layers: a generic builder for any multi-engine module type
 * that holds the whole component list, and a plain subclass that fixes the module to
 * Slot231BuilderModule. The generic layer lets the multi-engine base registration run and removes
 * the common wild activator. It then appends the Slot231 pipeline: response correction and
 * provision, random features, a progress panel, respins, free-spin scene switching, sounds,
 * special reel animation and the bonus.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot231;
using TelmeRia.Slot.Slot.Slot231.DataProvider;
using TelmeRia.Slot.Slot.Slot231.Features;
using TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Closes the generic builder over Slot231BuilderModule and adds nothing itself, so another
    /// module type can reuse the same component list through the generic form.
    /// </summary>
    public class Slot231Builder : Slot231Builder<BootstrapperModules.Slot231BuilderModule>
    {
        public Slot231Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public class Slot231Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot231Builder(SlotBootstrapper componentCollection) : base(componentCollection)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Everything here follows the base registration in the order written. The reel engine
            // is the with-config multi-engine variant. The response corrector is added before the
            // response provider.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<MultiEngineWithConfigDefaultReelEngineComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot231ResponseCorrector>()
                .AddComponent<Slot231ResponseProvider>()
                .AddComponent<IconsNodeProviderComponent>()
                .AddComponent<Slot231RandomFeatureFactory>()
                .AddComponent<Slot231ProgressPanelComponent>()
                .AddComponent<Slot231RespinComponent>()
                .AddComponent<Slot231FreeSpinsSceneSwitcherComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot231SoundComponent>()
                .AddComponent<Slot231RandomSlotSoundsComponent>()
                .AddComponent<Slot231SpecialReelAnimatorComponent>()
                .AddComponent<Slot231BonusComponent>()
                ;
        }
    }
}
