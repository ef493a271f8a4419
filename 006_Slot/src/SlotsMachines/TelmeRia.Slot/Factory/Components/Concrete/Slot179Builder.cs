/*
 * Sets up slot 179 on the multi-engine state-machine builder. After the base registrations it
 * removes the common wild activator and appends the landing, draw-order, sound, jackpot,
 * progressive, random-wild and good-fortune components.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot179;
using TelmeRia.Slot.Slot.Slot179.GoodFortune;
using TelmeRia.Slot.Slot.Slot179.MonsterBook;
using TelmeRia.Slot.Slot.Slot179.Progressive;
using TelmeRia.Slot.Slot.Slot179.RandomWild;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot179Builder : MultiEngineGameStateMachineIocBuilder<Slot179BuilderModule>
	{
		public Slot179Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();
			// Removal comes before the additions. Unlike the dynamic builders, this one places
			// nothing relative to an anchor, so every component below goes in through AddComponent
			// in the order written.
			base.Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
			base.Bootstrapper.AddComponent<LandedIconComponent>().AddComponent<CompositeLandingAnimatorComponent>().AddComponent<Slot179RequestHelperComponent>().AddComponent<TotalWinAnimationComponent>().AddComponent<MultiEngineIconsDrawOrderComponent>().AddComponent<AlternativeAutoSpinsSoundComponent>().AddComponent<AdditionalFreeSpinsBgComponent>().AddComponent<Slot179JackpotComponent>().AddComponent<Slot179MonsterBookComponent>().AddComponent<Slot179ProgressiveComponent>().AddComponent<Slot179ProgressiveChestComponent>().AddComponent<Slot179IconsCashComponent>().AddComponent<Slot179JackpotTooltipComponent>().AddComponent<WelcomeSoundComponent>().AddComponent<Slot179RandomWildComponent>().AddComponent<Slot179GoodFortuneComponent>();
		}
	}
}
