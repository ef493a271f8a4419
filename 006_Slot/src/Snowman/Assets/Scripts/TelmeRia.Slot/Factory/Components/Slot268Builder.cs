/*
 * Assembles the Slot268 game on the dynamic state-machine builder. After the base setup,
 * LandedIconComponent is positioned relative to ScaleComponent and the common wild activator is
 * removed. Then the walking-wild, denomination, jackpot, respin and free-spin components are
 * appended. The respin start and recovery event senders are added before the free-spin pieces, and
 * the respin end sender comes last.
 */
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot268Builder : DynamicGameStateMachineIocBuilder<Slot268BuilderModule>
    {
        public Slot268Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            // Here the repositioning precedes the removal, the reverse of the Slot263 builder;
            // both calls act on what the base call registered.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // The denomination components go in as state, then init, then the main component, and
            // jackpot init precedes expected win. The free-spin components are written with full
            // namespaces because that namespace has no using directive in this file.
            Bootstrapper
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot268WalkingWildComponent>()
                .AddComponent<Slot268ReSpinsCounterPanelComponent>()
                .AddComponent<Slot268CustomBackgroundComponent>()
                .AddComponent<Slot268DenominationStateComponent>()
                .AddComponent<Slot268DenominationInitComponent>()
                .AddComponent<Slot268DenominationComponent>()
                .AddComponent<Slot268JackpotInitComponent>()
                .AddComponent<Slot268JackpotExpectedWinComponent>()
                .AddComponent<ReSpinsRecoveryEventSenderComponent>()
                .AddComponent<ReSpinsStartEventSenderComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<TelmeRia.Slot.Slot.Slot268.FreeSpin.Slot268FreeSpinJackpotPanelComponent>()
                .AddComponent<TelmeRia.Slot.Slot.Slot268.FreeSpin.Slot268FreeSpinsCounterPanelComponent>()
                .AddComponent<TelmeRia.Slot.Slot.Slot268.FreeSpin.WalkingWild.Slot268WalkingWildFreeSpinsComponent>()
                .AddComponent<ReSpinsEndEventSenderComponent>();
        }
    }
}
