/*
 * Provides the Slot273 component setup as a generic multi-engine builder, with a non-generic
 * subclass that fixes the module to Slot273BuilderModule. After the base setup, the common wild
 * activator and line renderer are removed. Then the reel engine, feature bet, scatter game,
 * switcher, jackpot, progress-bonus and sound components are appended. Finally,
 * Slot273GoodFortuneComponent is positioned relative to FreeSpinAnimationComponent.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Paytable;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot273;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;
using TelmeRia.Slot.Slot.Slot273.Footer;
using TelmeRia.Slot.Slot.Slot273.FreeSpins;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot273.Jackpot;
using TelmeRia.Slot.Slot.Slot273.Progress.Component;
using TelmeRia.Slot.Slot.Slot273.ScatterGame;
using TelmeRia.Slot.Slot.Slot273.SlotSwitcher;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Used where no other module type is needed; it adds nothing beyond the generic builder.
    /// </summary>
    public class Slot273Builder : Slot273Builder<Slot273BuilderModule>
    {
        public Slot273Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
    
    /// <summary>
    /// The constraint requires a MultiEngineComponentsBuilderModule with a parameterless
    /// constructor, so subclasses can supply their own module type while keeping this setup.
    /// </summary>
    public class Slot273Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot273Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.RemoveComponent<LineRendererComponent>();
            // The progress bonus is handled by Slot273ProgressBonusEndedComponent plus the shared
            // canceled, completed and runner components, listed together.
            // PaytableListenerComponent is appended last in the chain.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot273FeatureBetComponent>()
                .AddComponent<Slot203JackpotTooltipComponent>()
                .AddComponent<Slot273ScatterGameSelectorComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<Slot273FreeSpinsAccumulatorComponent>()
                .AddComponent<Slot273IconsSwitcherComponent>()
                .AddComponent<Slot273FakeReelsComponent>()
                .AddComponent<Slot273SwitcherComponent>()
                .AddComponent<Slot273JackpotComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<Slot273ProgressBonusEndedComponent>()
                .AddComponent<ProgressBonusCanceledComponent>()
                .AddComponent<ProgressBonusCompletedComponent>()
                .AddComponent<ProgressRunnerComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<Slot273TotalWinAnimationComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<PaytableListenerComponent>();
                
            // Runs after the chain rather than inside it, so the positioning happens once every
            // component above has been added.
            Bootstrapper.InsertBefore<Slot273GoodFortuneComponent, FreeSpinAnimationComponent>();
        }
    }
}
