/*
 * Footer that replaces the auto-spin button view with the fast-spin-aware one and listens for
 * free-spins start events. On Slot383FreeSpinsEvent.Started it writes the event's win amount into
 * the win field, using the win box text kept from construction.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot360;
using TelmeRia.Slot.Slot.Slot361.Footer;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot383.Footer
{
	public class Slot383Footer : DefaultFooterWithTotalWinWithoutLinesWithText, IListener<Slot383FreeSpinsEvent.Started>
	{
		private readonly IConditionProvider _conditionProvider;
		private readonly string _winBoxText;

		public Slot383Footer(bool autoSpinEnabled, IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
			IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker,
			IConditionProvider conditionProvider, string winBoxText,
			string noWinBoxText) : base(autoSpinEnabled, footerFreeSpinsTotalWinController, eventAggregator,
			faceliftFeatureChecker, winBoxText, noWinBoxText)
		{
			_conditionProvider = conditionProvider;
			_winBoxText = winBoxText;
		}

		protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
		{
			// The view gets the condition provider itself and checks IsFastSpinEnabled each time a
			// state change is requested.
			return new Slot383FastSpinButtonView(button, _eventAggregator, _conditionProvider);
		}

		public void Handle(Slot383FreeSpinsEvent.Started message)
		{
			UpdateWinField(message.WinAmount, _winBoxText);
		}
	}
}
