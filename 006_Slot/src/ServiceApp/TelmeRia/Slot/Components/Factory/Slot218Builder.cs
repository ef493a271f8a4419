/*
 * Sets up slot 218 in two layers: a generic multi-engine builder that takes the module as a
 * parameter, and a closed subclass bound to Slot218BuilderModule. Its override keeps the base
 * components and removes the common wild activator. It then adds shared and slot 218 components
 * for responses, backgrounds, respins, icon values, tetris and progressive animation, switching,
 * nudging and jackpots. Last, it inserts a configured reel engine after the reel engine base.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot218.DataProvider;
using TelmeRia.Slot.Slot.Slot218.IconsPriceProvider;
using TelmeRia.Slot.Slot.Slot218.Progressive;
using TelmeRia.Slot.Slot.Slot218.Respins;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// The class is generic so another MultiEngineComponentsBuilderModule type can reuse this
    /// component list; Slot218Builder below fixes the module.
    /// </summary>
    public class Slot218Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule> where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot218Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {

        }

        protected override void AddComponentsInternal()
        {
            // This runs before the removal, since CommonWildActivatorComponent is never added in
            // this method.
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // Only the reel engine call passes an argument (0). Providers come ahead of their
            // matching components: ResponseProvider before ResponseCorrector, and
            // IconsValueProvider before ReelIconsValueComponent.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot218ResponseProvider>()
                .AddComponent<Slot218ResponseCorrector>()
                .AddComponent<FreeSpinsBackgroundChangeOnEnteringComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<Slot218RespinsAnimator>()
                .AddComponent<Slot218RespinWinLinesPlayer>()
                .AddComponent<Slot218JackpotTooltipComponent>()
                .AddComponent<Slot218IconsValueProvider>()
                .AddComponent<Slot218ReelIconsValueComponent>()
                .AddComponent<Slot218TetrisAnimator>()
                .AddComponent<Slot218ProgressiveAnimator>()
                .AddComponent<Slot218Switcher>()
                .AddComponent<MultiEngineStickyIconsDrawOrderComponent>()
                .AddComponent<Slot124OrdinaryNudgingComponent>()
                .AddComponent<Slot218JackpotsComponent>()
                .AddComponent<Slot218ProgressiveComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<ConditionalRandomSlotSoundComponent>();

            // This call sits outside the chain, after the default reel engine has been added. It
            // anchors on the ReelEngineComponentBase type rather than on a concrete engine.
            Bootstrapper.InsertAfter<MultiEngineWithConfigDefaultReelEngineComponent, ReelEngineComponentBase>();
        }
    }

    public class Slot218Builder : Slot218Builder<Slot218BuilderModule>
    {
        public Slot218Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
