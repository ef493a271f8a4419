/*
 * Auto-spin button for Slot371 that ignores the enabled-spin and enabled-stop transitions while
 * the "IsFastSpinEnabled" condition holds. It shows a stop button instead of a disabled one during
 * auto-spin outside free spins and re-spins.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot371.Footer
{
	public class Slot371FastSpinButtonView : AutoSpinButtonView
	{
		public Slot371FastSpinButtonView(ButtonNode button, IEventAggregator eventAggregator, IConditionProvider conditionProvider) : base(button, eventAggregator)
		{
			_isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsCustomReSpins");
			_isReSpinsStartCondition = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinsStart);
			_isFastSpinEnable = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
		}

		public override void ToDisabledStop()
		{
			var isReSpinModeCondition = _isReSpinsCondition.Or(_isReSpinsStartCondition);
			// The auto-spin and free-spin flags are inherited state. Calling base.ToEnabledStop
			// skips this class's fast-spin check, so this path works even while fast spin is on.
			if (_isInAutoSpin && !_isInFreeSpin && !isReSpinModeCondition.IsSatisfied())
			{
				base.ToEnabledStop();
				return;
			}

			ProcessButton(false, StateIds.DiabledSpin);
		}

		public override void ToEnabledSpin()
		{
			// While fast spin is enabled, the call does nothing and the button keeps its current
			// state.
			if (_isFastSpinEnable.IsSatisfied())
			{
				return;
			}

			base.ToEnabledSpin();
		}

		public override void ToEnabledStop()
		{
			if (_isFastSpinEnable.IsSatisfied())
			{
				return;
			}

			base.ToEnabledStop();
		}

		private readonly ICondition _isReSpinsCondition;
		private readonly ICondition _isReSpinsStartCondition;
		private readonly ICondition _isFastSpinEnable;
	}
}
