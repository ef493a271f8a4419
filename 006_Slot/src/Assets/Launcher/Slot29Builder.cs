/*
 * Sets up slot 29 on the dynamic state machine builder. After the base set it appends
 * OutOfCoinsComponent on its own, then runs one chain that removes two shared components and
 * appends the free spins background sound and the paytable popup.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.CheatProtection;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SoundsComponents;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot29Builder : DynamicGameStateMachineIocBuilder<Slot29BuilderModule>
	{
		public Slot29Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
			
		}

		protected override void AddComponentsInternal()
		{
			// This must run first, since the chain below removes components from the list it
			// leaves.
			base.AddComponentsInternal();
			Bootstrapper.AddComponent<OutOfCoinsComponent>();
            Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<PopupEventSenderComponent>()
				.AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<PaytablePopupComponent>()
				;
		}
	}
}
