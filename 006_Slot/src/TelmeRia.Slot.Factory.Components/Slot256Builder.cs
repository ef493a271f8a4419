/*
 * Sets up slot 256 on the dynamic state-machine base set rather than the multi-engine one. It
 * removes the common wild activator, the start-bonus component and the popup event sender. It then
 * appends cash-icon, background, landing, feature-bet, jackpot, win-animation, sound,
 * anticipation, substitute-wild, paytable and out-of-coins components. The generic form accepts
 * module types based on Slot256BuilderModule, and the closed class binds it to that module itself.
 */
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot256.CashIcon;
using TelmeRia.Slot.Slot.Slot256;
using TelmeRia.Slot.Slot.Slot256.FeatureBet;
using TelmeRia.Slot.Slot.Slot256.Jackpot;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot256Builder : Slot256Builder<Slot256BuilderModule>
	{
		public Slot256Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper)
		{ }
	}

	public class Slot256Builder<T> : DynamicGameStateMachineIocBuilder<T> where T : Slot256BuilderModule, new()
	{

		public Slot256Builder(SlotBootstrapper componentCollection)
			: base(componentCollection)
		{
		}

		protected override void AddComponentsInternal()
		{
			// Runs first so the three removals below act on the components the base set
			// registered.
			base.AddComponentsInternal();

			Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<StartBonusComponent>()
				.RemoveComponent<PopupEventSenderComponent>();

			// Components are appended in the order written; none here is inserted against an
			// anchor.
			Bootstrapper
				.AddComponent<Slot256CashIconComponent>()
				.AddComponent<CustomBackgroundComponent>()
				.AddComponent<LandedIconComponent>()
				.AddComponent<CompositeLandingAnimatorComponent>()
				.AddComponent<Slot256FeatureBetComponent>()
				.AddComponent<JackpotTooltipComponent>()
				.AddComponent<TotalWinAnimationComponentNew>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<Slot256JackpotDataProviderComponent>()
				.AddComponent<Slot256JackpotComponent>()
				.AddComponent<AlternativeFreeSpinsBgSoundComponent>()
				.AddComponent<AnticipationComponent>()
				.AddComponent<Slot256SubstituteWildComponent>()
				.AddComponent<PaytablePopupComponent>()
				.AddComponent<OutOfCoinsComponent>()
				;
		}
	}
}
