/*
 * Builds the component pipeline for the multi-engine Slot112 game. After the base registration it
 * removes the common wild activator and moves the anticipator activator after the reel engine base
 * component. A long chain of insertions follows, starting at ReelsTouchAreaComponent, in which
 * each call uses the component placed by the previous call as its anchor. It ends at
 * Slot112ProgressPanelComponent, after which the animations are moved and the bonus animation is
 * removed.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerJackpot;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot112;
using TelmeRia.Slot.Slot.Slot112.ProgressPanel;
using TelmeRia.Slot.Slot.Slot112.ScatterPay;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot112Builder : MultiEngineGameStateMachineIocBuilder<Slot112BuilderModule>
	{
		public Slot112Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // the engines' anticipators (the module's MultiEngineAnticipatorActivatorComponent) are made on the reel engines
            Bootstrapper.MoveAfter<AnticipatorsActivatorComponent, TelmeRia.Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>();
            // The chain begins by inserting the start-slot popup after PopupEventSenderComponent;
            // from ReelsTouchAreaComponent on, every insertion anchors on the one before it, so
            // the Slot112 components stay in this exact order.
            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertAfter<StartSlotPopupComponent, PopupEventSenderComponent>()
                .InsertAfter<Slot112AnimReelEngineComponent, ReelsTouchAreaComponent>()
                .InsertAfter<Slot112TotalWinAnimationComponent, Slot112AnimReelEngineComponent>()
                .InsertAfter<InnerJackpotComponent, Slot112TotalWinAnimationComponent>()
                .InsertAfter<Slot112ScatterPayComponent, InnerJackpotComponent>()
                .InsertAfter<Slot112SilentReSpinComponent, Slot112ScatterPayComponent>()
                .InsertAfter<MultiEngineStickyIconsDrawOrderComponent, Slot112SilentReSpinComponent>()
                .InsertAfter<Slot112StickyIconComponent, MultiEngineStickyIconsDrawOrderComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, Slot112StickyIconComponent>()
                .InsertAfter<Slot112AutoSpinsFreeSpinsBgSoundComponent, AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<AdditionalFreeSpinsBgComponent, Slot112AutoSpinsFreeSpinsBgSoundComponent>()
                .InsertAfter<RandomSlotSoundsComponent, AdditionalFreeSpinsBgComponent>()
                .InsertAfter<Slot112ProgressPanelComponent, RandomSlotSoundsComponent>();
            // Slot112ProgressPanelComponent is the last component the chain inserts, so this move
            // has to run after the chain.
            Bootstrapper
                .MoveAnimationsAfter<Slot112ProgressPanelComponent>();
            // BonusAnimationComponent is removed after the animations are moved, so it is not part
            // of the final pipeline.
            Bootstrapper
                .RemoveComponent<BonusAnimationComponent>();
        }
	}
}
