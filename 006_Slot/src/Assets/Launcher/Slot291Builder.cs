/*
 * Sets up the components of slot 291 on the dynamic state machine builder. It reuses slot 221's
 * nudging, cash icon and feature bet components alongside slot 291's own jackpot data provider and
 * jackpot component. After the base set it removes two shared components, appends the rest, and
 * then reorders components by moving them.
 */
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.Slot.Slot291.Jackpots;
using TelmeRia.Slot.Slot.Slot291.Modules;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot291Builder : DynamicGameStateMachineIocBuilder<Slot291BuilderModule>
	{
		public Slot291Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{

		}

		protected override void AddComponentsInternal()
		{
			// This comes first, so the two removals act on the list as the base call leaves it.
			base.AddComponentsInternal();
            
			Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<StartBonusComponent>()
				;
			
			Bootstrapper
				.AddComponent<Slot221NudgingComponent>()
				.AddComponent<Slot221CashIconComponent>()
				.AddComponent<Slot291JackpotDataProvider>()
				.AddComponent<Slot291JackpotComponent>()
				.AddComponent<CustomBackgroundComponent>()
				.AddComponent<StartSlotPopupComponent>()
				.AddComponent<LandedIconComponent>()
				.AddComponent<DefaultTotalWinAfterBonusComponent>()
				.AddComponent<DefaultFreeSpinsAfterBonusComponent>()
				.AddComponent<CompositeLandingAnimatorComponent>()
				.AddComponent<Slot221FeatureBetComponent>()
				.AddComponent<JackpotTooltipComponent>()
				.AddComponent<TotalWinAnimationComponentNew>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<AlternativeFreeSpinsBgSoundComponent>()
				;
			// Neither type is added by this method, so both must already be in the list built
			// before. The move changes their relative order.
			Bootstrapper.MoveBefore<FreeSpinAnimationComponent, ScatterAnimationComponent>();
			// Both types are appended in the chain above, so this move has to follow that chain.
			Bootstrapper.MoveAfter<AlternativeFreeSpinsBgSoundComponent, Slot291JackpotComponent>();
		}
	}
}
