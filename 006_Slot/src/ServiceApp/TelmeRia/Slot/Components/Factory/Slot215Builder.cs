/*
 * Configures slot 215 on the multi-engine builder with Slot215BuilderModule. After the base
 * components, it removes the common wild activator and adds a flat list of sound, jackpot, reel
 * engine, landing, win, fast-cash, random-wild, background and tooltip components.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot196;
using TelmeRia.Slot.Slot.Slot196.FastCash;
using TelmeRia.Slot.Slot.Slot196.RandomWild;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot215Builder : MultiEngineGameStateMachineIocBuilder<Slot215BuilderModule>
    {
        public Slot215Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // None of these calls names an anchor. The jackpot, fast-cash, random-wild and
            // jackpot-tooltip components come from the slot 196 and 155 namespaces rather than
            // being defined for slot 215.
            Bootstrapper
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<Slot196JackpotComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot196FastCashReelComponent>()
                .AddComponent<Slot196RandomWildComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<Slot155JackpotTooltipComponent>();
        }
    }
}
