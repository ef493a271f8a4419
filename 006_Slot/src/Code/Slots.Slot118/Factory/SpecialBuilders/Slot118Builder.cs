/*
 * Builds the component pipeline for the multi-engine Slot118 game on top of the base builder, and
 * shares one dynamic paytable between two of its components. AddComponentsInternal first lets the
 * base register its components, then removes the common wild activator and reorders the footer
 * sound. It then runs a chain of insertions in which each call uses the component placed by the
 * previous call as its anchor, so the new components end up as one ordered run.
 * BuildFeatureManager resolves the mini-slot switcher and win manager, which AddComponentsInternal
 * inserts, gives both the same paytable and then hands over to the base.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot118Builder<T> : MultiEngineGameStateMachineIocBuilder<T>
        where T : MultiEngineComponentsBuilderModule, new()
    {
        public Slot118Builder(SlotBootstrapper bootstraper) : base(bootstraper)
        {
        }

        protected override void AddComponentsInternal()
        {            
            base.AddComponentsInternal();

            // The chain begins at ScaleComponent; Slot118MiniSlotAnimator is added with
            // AddComponent and then serves as the anchor for the next insertion, so the run goes
            // on unbroken through Slot118GameZoneManager.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<StartSlotPopupComponent, PopupEventSenderComponent>()
                .AddComponent<Slot118MiniSlotAnimator>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, Slot118MiniSlotAnimator>()
            .InsertAfter<Slot118ReelSoundModelComponent, AlternativeFreeSpinsBgSoundComponent>()
            .InsertAfter<RandomSlotSoundsComponent, Slot118ReelSoundModelComponent>()
                .InsertAfter<TotalWinAnimationComponent, RandomSlotSoundsComponent>()
                .InsertAfter<IJackpotComponent, TotalWinAnimationComponent>()
                .InsertAfter<Slot118MiniSlotWinManager, IJackpotComponent>()
                .InsertAfter<Slot118MiniSlotsSwitcher, Slot118MiniSlotWinManager>()
                .InsertAfter<Slot118GameZoneManager, Slot118MiniSlotsSwitcher>();
            
            // This chain must follow the one above because its first anchor,
            // Slot118GameZoneManager, is only inserted at the end of that chain; each move then
            // anchors on the component moved just before it.
            Bootstrapper
					.MoveAfter<RegularSpinAnimationComponent, Slot118GameZoneManager>()
					.MoveAfter<BonusAnimationComponent, RegularSpinAnimationComponent>()
					.MoveAfter<ScatterAnimationComponent, BonusAnimationComponent>()
					.MoveAfter<FreeSpinAnimationComponent, ScatterAnimationComponent>();
        }

        public override GameFeatureManager BuildFeatureManager(StartGameResponse startGame)
        {
            // The paytable is built from the start-game response and the multiplier index list in
            // Slot118Constants.
            var paytable = new Slot118DynamicPaytableComponent(startGame, Slot118Constants.PaytableMultipliersIndexes);
            // The switcher and the win manager get the same instance, so both work from the same
            // paytable data.
            Bootstrapper.Resolve<Slot118MiniSlotsSwitcher>().MiniSlotPaytable = paytable;
            Bootstrapper.Resolve<Slot118MiniSlotWinManager>().DynamicPaytable = paytable;

            // The base call comes after both assignments, so the two components already hold the
            // paytable when the base builds the feature manager.
            return base.BuildFeatureManager(startGame);
        }
    }
}
