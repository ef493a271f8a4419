/*
 * Slot 355's footer, which reuses the shared footer driven by the game state machine with
 * free-spins mode configuration. It passes every dependency straight to the base class and changes
 * one thing: it turns off the base handling of the End message.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot355.Features
{
	public class Slot355FooterComponent : FooterWithGameStateMachine<FooterWithFsModeConfiguration>
	{
		public Slot355FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker,
									  IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) :
			base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{ }

		/// <summary>
		/// Empty on purpose, so an End message never reaches the base footer's handling.
		/// </summary>
		public override void Handle(End message)
		{
			//Do nothing
		}
	}
}
