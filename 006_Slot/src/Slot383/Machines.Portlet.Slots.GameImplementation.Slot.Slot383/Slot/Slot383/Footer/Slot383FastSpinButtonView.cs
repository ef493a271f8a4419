/*
 * Auto-spin button view that ignores requests to switch to the enabled-spin or enabled-stop state
 * while IsFastSpinEnabled holds, leaving the button as it was. Otherwise it behaves exactly like
 * the base view.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot383.Footer
{
	public class Slot383FastSpinButtonView : AutoSpinButtonView
	{
		private readonly ICondition _isFastSpinEnabled;

		public Slot383FastSpinButtonView(ButtonNode button, IEventAggregator eventAggregator,
			IConditionProvider conditionProvider)
			: base(button, eventAggregator)
		{
			_isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
		}

		public override void ToEnabledSpin()
		{
			if (_isFastSpinEnabled.IsSatisfied())
				return;

			base.ToEnabledSpin();
		}

		public override void ToEnabledStop()
		{
			if (_isFastSpinEnabled.IsSatisfied())
				return;

			base.ToEnabledStop();
		}
	}
}
