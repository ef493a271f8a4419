/*
 * Sets up slot 249 on the multi-engine base set. It removes the common wild activator and the line
 * renderer, then inserts the landed-icon component after the scale component. Next it appends
 * reel-engine, landing, background, sound, bonus processing, feature-bet, jackpot, multiplier and
 * free-spin panel components. Finally it inserts the new total-win animation after the multiplier
 * icon animation.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot221.Jackpot;
using TelmeRia.Slot.Slot.Slot249;
using TelmeRia.Slot.Slot.Slot249.Bonus;
using TelmeRia.Shared.Slot.SoundsComponents;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot249Builder : MultiEngineGameStateMachineIocBuilder<Slot249BuilderModule>
	{
		public Slot249Builder(SlotBootstrapper bootstrapper)
			: base(bootstrapper)
		{ }

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();

			Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
			Bootstrapper.RemoveComponent<LineRendererComponent>();

			// The reel engine alone is added with an explicit 0 argument; every other component in
			// this chain is added without one.
			Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
				.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
				.AddComponent<CompositeLandingAnimatorComponent>()
				.AddComponent<Slot249CustomBackgroundComponent>()
				.AddComponent<AlternativeFreeSpinsBgSoundComponent>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<ConditionalWelcomeSoundComponent>()
				.AddComponent<Slot249InGameProcessorFactory>()
				.AddComponent<Slot249FeatureBetComponent>()
				.AddComponent<Slot203JackpotTooltipComponent>()
				.AddComponent<Slot221JackpotPopupListenerComponent>()
				.AddComponent<Slot249MultiplierIconAnimationComponent>()
				.AddComponent<Slot249FreeSpinsAccumulatorPanelComponent>()
				.AddComponent<Slot249FreeSpinPanelAnimationController>();

			// Kept after the chain because its anchor, Slot249MultiplierIconAnimationComponent, is
			// only added there.
			Bootstrapper.InsertAfter<TotalWinAnimationComponentNew, Slot249MultiplierIconAnimationComponent>();
		}
	}
}
