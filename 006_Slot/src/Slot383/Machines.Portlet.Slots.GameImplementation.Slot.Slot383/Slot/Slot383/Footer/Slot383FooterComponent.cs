/*
 * Footer component that builds a Slot383Footer and passes its condition provider through, so the
 * footer's fast-spin button view can query conditions. The win box text defaults to "Good  Luck
 * !" and the no-win text defaults to empty.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot361.Footer;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot383.Footer
{
	public class Slot383FooterComponent : DefaultFooterWithGameStateMachineWithText<Slot383Footer>
	{
		private readonly IConditionProvider _conditionProvider;

		public Slot383FooterComponent(IEventAggregator eventAggregator,
			IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IUiControlFactory controlFactory,
			IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
			IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper,
			IGraphicsSlotParams slotParams, IConditionProvider conditionProvider,
			string winBoxText = "Good  Luck  !", string noWinBoxText = "")
			: base(eventAggregator,
				footerFreeSpinsTotalWinController, controlFactory, faceliftFeatureChecker, gameSession,
				featuresChecker, skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
		{
			_conditionProvider = conditionProvider;
		}

		protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
		{
			// This changes the shared slot params' footer type before the footer is built, so any
			// later reader of FooterType sees Slot360.
			MachineEnvironment.SlotParams.FooterType = FooterType.Slot360;

			// The footer is built through PostConstructionFactory together with the footer scene,
			// not by a plain constructor call.
			return PostConstructionFactory.Create(() => new Slot383Footer(IsAutoSpinsEnabled,
					_footerFreeSpinsTotalWinController,
					_eventAggregator, _faceliftFeatureChecker, _conditionProvider, _winBoxText, _noWinBoxText),
				footerScene);
		}
	}
}
