/*
 * Builds slot 355's component set over the multi-engine state-machine builder with its MAAS
 * module. After the base defaults it removes the shared wild activator, anticipators activator and
 * start-bonus components. It then adds one chain with mystery icon updaters for before and after
 * the spin, a MAAS animated reel engine, and popup, landing, draw order, delay and sound
 * components, ending with the MAAS configuration. Unlike 354, this method registers no jackpot
 * components, and it reuses a fake-reels recovery component from slot 311.
 */
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine.Maas;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Component;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.Comparer;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Module;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot355Builder : MultiEngineGameStateMachineIocBuilder<Slot355MaasBuilderModule>
    {
        public Slot355Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        //override adding
        protected override void AddComponentsInternal()
        {
            // Runs before the removals, so they act on the set the base builder has registered.
            base.AddComponentsInternal();

            // AnticipationComponent is still added below, so among the anticipation components
            // only the shared activator is taken out.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                ;

            // The before-spin and after-spin mystery icon updaters are added as a pair.
            // LandedIconComponent precedes the InsertAfter call that names it.
            // ConfigureMaasComponents closes the chain after all additions, including
            // MaasAnimMultiReelEngineComponent.
            Bootstrapper
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot355MysteryIconUpdateAfterSpinComponent>()
                .AddComponent<Slot355MysteryIconUpdateBeforeSpinComponent>()
                .AddComponent<MaasAnimMultiReelEngineComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<DynamicStartSlotTooltipComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot355MultiEngineScatterDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .ConfigureMaasComponents()
                ;
        }
    }

}
