/*
 * Configures slot 188 on the dynamic state-machine builder in separate statements: a removal,
 * footer and landing reordering, two inserts ahead of the icon enumerator, plain appends, and a
 * final insert.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot171.BreakingTiles;
using TelmeRia.Slot.Slot.Slot188;
using TelmeRia.Slot.Slot.Slot188.Bingo;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot188Builder : DynamicGameStateMachineIocBuilder<Slot188BuilderModule>
	{
		public Slot188Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
		}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();
			base.Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
			base.Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>().InsertAfter<LandedIconComponent, ScaleComponent>().InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
			// Both components are placed relative to IconEnumeratorComponent, not relative to each
			// other.
			base.Bootstrapper.InsertBefore<Slot188DynamicIconComponent, IconEnumeratorComponent>().InsertBefore<Slot188BingoComponent, IconEnumeratorComponent>();
			base.Bootstrapper.AddComponent<TotalWinAnimationComponent>().AddComponent<Slot171TooltipComponent>().AddComponent<Slot188WildReelComponent>().AddComponent<WelcomeSoundComponent>().AddComponent<RandomSlotSoundsComponent>().AddComponent<AlternativeFreeSpinsBgSoundComponent>().AddComponent<Slot188SkipExtraWinComponent>();
			// This stays after the statement that inserts Slot188BingoComponent, because the
			// jackpot is positioned relative to it. Moved above that statement, the anchor would
			// not yet be in the list.
			base.Bootstrapper.InsertBefore<Slot188JackpotComponent, Slot188BingoComponent>();
		}
	}
}
