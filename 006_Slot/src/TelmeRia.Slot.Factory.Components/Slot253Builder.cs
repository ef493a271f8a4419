/*
 * Sets up slot 253 on the multi-engine base set. It removes the common wild activator and splices
 * landing, start-popup and reel-engine components in after existing anchors. It then appends the
 * game's event sender, cash icons, background switcher, jackpot and coin-value providers, sticky
 * icons, respin and free-spin panels, slot switcher, sounds and info tooltip. The generic form
 * only accepts module types based on Slot253BuilderModule.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot253.FreeSpins;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot253.Sticky;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot253Builder : Slot253Builder<Slot253BuilderModule>
	{
		public Slot253Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper) { }
	}

	public class Slot253Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : Slot253BuilderModule, new()
	{
		public Slot253Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper)
		{ }

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();

			Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

			// Each InsertAfter places its first type right after its second type.
			Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();

			Bootstrapper.InsertAfter<StartSlotPopupComponent, PopupEventSenderComponent>();

			// Anchors on LandedIconComponent, so it must stay after the insert that adds that
			// component.
			Bootstrapper.InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
			Bootstrapper.InsertAfter<MultiEngineWithConfigDefaultReelEngineComponent, ReelEngineComponentBase>();

			Bootstrapper
				.AddComponent<Slot253EventSender>()
				.AddComponent<AutoSpinsFreeSpinsSoundComponent>()
				.AddComponent<Slot253CashIconsComponent>()

				.AddComponent<Slot253BackgroundSwitcher>()
				.AddComponent<Slot253JackpotDataProvider>()
				.AddComponent<Slot253CoinsValuesProvider>()
				.AddComponent<Slot253StickyIconsComponent>()
				.AddComponent<Slot253RespinPanelComponent>()
				.AddComponent<Slot253SlotSwitcherComponent>()
				.AddComponent<Slot253FreeSpinsPanelComponent>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<Slot253JackpotComponent>()
				.AddComponent<InfoTooltipComponent>();
		}
	}
}
