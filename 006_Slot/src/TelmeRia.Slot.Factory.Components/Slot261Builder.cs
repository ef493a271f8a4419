/*
 * Sets up slot 261 on the dynamic state-machine base set. It removes the common wild activator,
 * the anticipators activator and the start-bonus component. It then appends start popup, landing,
 * win-animation, sound, background, jackpot tooltip, spin and free-spin progress, sticky-icon draw
 * order, anticipation, walking-icon and overlap-clearing components. Everything is appended in the
 * order written, with no anchored inserts.
 */
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot261;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;

namespace TelmeRia.Slot.Factory.Components
{

	public class Slot261Builder : DynamicGameStateMachineIocBuilder<Slot261BuilderModule>
	{
		public Slot261Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();

			// AnticipatorsActivatorComponent is removed here while AnticipationComponent is added
			// further down; the two are separate types.
			Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<AnticipatorsActivatorComponent>()
				.RemoveComponent<StartBonusComponent>();

			Bootstrapper
				.AddComponent<StartSlotPopupComponent>()
				.AddComponent<LandedIconComponent>()
				.AddComponent<TotalWinAnimationComponentNew>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<CustomBackgroundComponent>()
				.AddComponent<AlternativeFreeSpinsBgSoundComponent>()
				.AddComponent<JackpotTooltipComponent>()
				.AddComponent<Slot261SpinProgressComponent>()
				.AddComponent<Slot261FreeSpinsProgressComponent>()
				.AddComponent<Slot261ProgressComponent>()
				.AddComponent<StickyIconsDrawOrderComponent>()
				.AddComponent<AnticipationComponent>()
				.AddComponent<Slot261WalkingIconsComponent>()
				.AddComponent<Slot261ClearOverlappingIconsComponent>();
		}
	}
}
