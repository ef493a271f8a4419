/*
 * Sets up the components of slot 293 on the multi-engine builder. It combines panels, switchers
 * and jackpot parts from slots 253, 269, 275 and 287 with slot 293's cash icon and icon setup
 * components. It keeps the base set, removes two shared components, appends the rest, and finally
 * places Slot293InitIconsComponent relative to IconEnumeratorComponent.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot269.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot293Builder : MultiEngineGameStateMachineIocBuilder<Slot293BuilderModule>
	{
		public Slot293Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{

		}

		protected override void AddComponentsInternal()
		{
			// This runs before the removals, so they act on the list as the base call leaves it.
			base.AddComponentsInternal();
			Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<PopupEventSenderComponent>()
				;
			Bootstrapper
				.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
				.AddComponent<MultiEngineIconsDrawOrderComponent>()
				.AddComponent<ConditionalWelcomeSoundComponent>()
				.AddComponent<Slot287FreeSpinsPanelComponent>()
				.AddComponent<Slot269SlotSwitcherComponent>()
				.AddComponent<Slot253RespinPanelComponent>()
				.AddComponent<StateMachineStateComponent>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<Slot293CashIconsComponent>()
				.AddComponent<Slot275JackpotComponent>()
				.AddComponent<PaytablePopupComponent>()
				.AddComponent<AutoSpinsFreeSpinsSoundComponent>()
				.AddComponent<OutOfCoinsComponent>()
				.AddComponent<WatermarkComponent>()
				;
			// This insertion comes after all appends. The component is placed against
			// IconEnumeratorComponent rather than at the end of the list.
			Bootstrapper.InsertBefore<Slot293InitIconsComponent, IconEnumeratorComponent>();
		}
	}
}
