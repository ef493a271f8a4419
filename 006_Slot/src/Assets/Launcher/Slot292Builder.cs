/*
 * Sets up the components of slot 292 on the multi-engine builder. It reuses the watermark,
 * response validator, request helper, tooltip and free spins panel components of slots 270, 179,
 * 283 and 287. The steps run in this order: the base set, four removals, one relative insertion of
 * LandedIconComponent, then a single chain of appended components.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot270.Watermark;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot179;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot292Builder : MultiEngineGameStateMachineIocBuilder<Slot292BuilderModule>
	{
		public Slot292Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{

		}

		protected override void AddComponentsInternal()
		{
			// This must precede the removals below, which act on the list it leaves.
			base.AddComponentsInternal();
			Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<PopupEventSenderComponent>()
				.RemoveComponent<StartBonusComponent>()
				.RemoveComponent<AnticipatorsActivatorComponent>()
				;

			// LandedIconComponent is not in the chain below. It is placed relative to
			// ScaleComponent, which therefore has to be in the list already at this point.
			Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();

			// As in the slot 290 builder, the reel engine component is the one addition given the
			// argument 0.
			Bootstrapper
				.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
				.AddComponent<MultiEngineIconsDrawOrderComponent>()
				.AddComponent<PaytablePopupComponent>()
				.AddComponent<CompositeLandingAnimatorComponent>()
				.AddComponent<OutOfCoinsComponent>()
				.AddComponent<AnticipationComponent>()
				.AddComponent<CustomBackgroundComponent>()
				.AddComponent<TotalWinAnimationComponentNew>()
				.AddComponent<RandomSlotSoundsComponent>()
				.AddComponent<Slot270WatermarkComponent>()
				.AddComponent<WatermarkComponent>()
				.AddComponent<BookComponent>()
				.AddComponent<Slot179RequestHelperComponent>()
				.AddComponent<ConditionalWelcomeSoundComponent>()
				.AddComponent<AlternativeAutoSpinsSoundComponent>()
				.AddComponent<Slot283InfoTooltipComponent>()
				.AddComponent<Slot287FreeSpinsPanelComponent>()
				.AddComponent<ResponseValidatorComponent>()
				;
		}
	}
}
