/*
 * Configures slot 332 on the multi-engine state machine base with a Maas module. It inserts two
 * named landed-icon components and removes four inherited components. It then adds its wild-meter,
 * free-spin and presentation components and ends the chain with ConfigureMaasComponents.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot332.FreeSpins;
using TelmeRia.Slot.Slot.Slot332.Module;
using TelmeRia.Slot.Slot.Slot332.Sounds;
using TelmeRia.Slot.Slot.Slot332.Wild;
using TelmeRia.Slot.Slot.Slot332.Wild.BetChange;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot332Builder : MultiEngineGameStateMachineIocBuilder<Slot332MaasBuilderModule>
    {
        public Slot332Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.InsertAfterNamed<LandedIconComponent, ScaleComponent>("Wilds");
            // The second landed-icon component, named "Scatters", is anchored on the one named
            // "Wilds". It therefore depends on the previous line having placed that instance
            // first.
            Bootstrapper.InsertAfterNamed<LandedIconComponent, LandedIconComponent>("Scatters", "Wilds");
            // The anticipators activator is removed here, while AnticipationComponent is added
            // again in the chain below.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<PopupEventSenderComponent>();

            // The reel engine is again the only component given an argument.
            // ConfigureMaasComponents is called last, after every slot 332 component in this chain
            // has been added.
            Bootstrapper.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot332WildMeterStopPressedComponent>()
                .AddComponent<Slot332WildMeterInitComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<Slot332WildMeterBetChangeComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<Slot332FsSoundsComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot332FreeSpinRecoveryComponent>()
                .AddComponent<Slot332FsWildMeterComponent>()
                .ConfigureMaasComponents();
        }
    }
}
