/*
 * Orders slot 178's components on top of the multi-engine state machine builder. The base list is
 * built first. The common wild activator is then dropped, and a video teardown component and the
 * footer are placed ahead of the footer sound. Finally slot 178's components, with several reused
 * slot 170 re-spin components, are threaded in after existing anchors. The module type T, a
 * Slot178BuilderModule with a parameterless constructor, is handed to the base builder.
 */
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot170.Animations;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot178.Animation.Reference;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using TelmeRia.Slot.Slot.Slot178.Denomination.Popup;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Factory.Components;


namespace TelmeRia.Slot.Factory.Components
{
	public class Slot178Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : Slot178BuilderModule, new()
	{
		public Slot178Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			// Must run first, because the removed component and every anchor below that this
			// method does not add itself come from the base list, such as ScaleComponent,
			// PopupEventSenderComponent or ScatterAnimationComponent.
			base.AddComponentsInternal();
			base.Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
			base.Bootstrapper.InsertBefore<Slot178DeinitSlotVideosComponent, FooterSoundComponent>();
			// Resulting order: Slot178DeinitSlotVideosComponent, then FooterComponent, then
			// FooterSoundComponent.
			base.Bootstrapper.MoveAfter<FooterComponent, Slot178DeinitSlotVideosComponent>();
			// Each call places its first type after its second, and most calls anchor on the type
			// placed just before, so reordering the calls changes the anchors. Separate runs start
			// after ScaleComponent, PopupEventSenderComponent, ReelsTouchAreaComponent and
			// ScatterAnimationComponent.
			base.Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>().InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>().InsertAfter<Slot178StartSlotPopupsComponent, PopupEventSenderComponent>().InsertAfter<Slot178SoundComponent, ReelsTouchAreaComponent>().InsertAfter<CashIconsComponent, Slot178SoundComponent>().InsertAfter<Slot178AnimMultiReelEngineComponent, CashIconsComponent>().InsertAfter<MultiEngineStickyIconsDrawOrderComponent, Slot178AnimMultiReelEngineComponent>().InsertAfter<TotalWinAnimationComponent, MultiEngineStickyIconsDrawOrderComponent>().InsertAfter<AutoSpinsFreeSpinsSoundComponent, TotalWinAnimationComponent>().InsertAfter<FreeSpinsBackgroundChangeOnEnteringComponent, AutoSpinsFreeSpinsSoundComponent>().InsertAfter<Slot178ReSpinStickyIconComponent, FreeSpinsBackgroundChangeOnEnteringComponent>().InsertAfter<Slot178RegularAnimationIconComponent, Slot178ReSpinStickyIconComponent>().InsertAfter<Slot178JackpotComponent, Slot178RegularAnimationIconComponent>().InsertAfter<Slot178ScatterFeatureSelectorComponent, Slot178JackpotComponent>().InsertAfter<Slot178DenominationPanelComponent, Slot178ScatterFeatureSelectorComponent>().InsertAfter<Slot178ReferenceFliyngAnimationComponent, Slot178DenominationPanelComponent>().InsertAfter<Slot178StaticReferenceAnimationComponent, Slot178ReferenceFliyngAnimationComponent>().InsertAfter<Slot178ReferenceFrespinWildReplacerComponent, Slot178StaticReferenceAnimationComponent>().InsertAfter<Slot170RespinCounterPanelComponent, ScatterAnimationComponent>().InsertAfter<Slot170RespinSoundsComponent, Slot170RespinCounterPanelComponent>().InsertAfter<Slot170FrameGlowEffect, Slot170RespinSoundsComponent>().InsertAfter<MultiEngineDefaultReelEngineComponent, Slot170FrameGlowEffect>();
			base.Bootstrapper.InsertAfter<RandomSlotSoundsComponent, FreeSpinAnimationComponent>();
		}
	}
}
