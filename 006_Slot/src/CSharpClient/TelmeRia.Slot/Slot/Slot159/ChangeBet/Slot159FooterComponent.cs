/*
 * Footer for this slot that turns auto spins off. Once the base footer is set up, it gives the
 * machine's bet manager to the footer control, which is cast to FooterWithChangeBetRequest.
 */
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot159.ChangeBet
{
	class Slot159FooterComponent : FooterWithChangeBetRequestComponent
	{
		protected override bool IsAutoSpinsEnabled => false;

		public Slot159FooterComponent(
			IEventAggregator eventAggregator, 
			IUiControlFactory controlFactory, 
			IFaceliftFeatureChecker faceliftFeatureChecker, 
			IGameSession gameSession, 
			IFeaturesChecker featuresChecker, 
			ISkinableUnitKeeper skinableUnitKeeper, 
			IGraphicsSlotParams slotParams)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{
		}

		public override void Initialize()
		{
			// Runs first so the base builds Footer before it is cast. If Footer is any other type,
			// the cast throws InvalidCastException.
			base.Initialize();
			
			((FooterWithChangeBetRequest)Footer).SetBetManager(MachineEnvironment.BetManager);
		}
	}
}
