/*
 * Shows the additional free-spins background only while the "IsFreeSpins" condition is satisfied.
 * Otherwise the call returns without doing anything.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot322.FreeSpins
{
	internal class Slot322FreeSpinsBgComponent : AdditionalFreeSpinsBgComponent
	{
		private readonly ICondition _isFreeSpin;

		public Slot322FreeSpinsBgComponent(IConditionProvider conditionProvider)
		{
			_isFreeSpin = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
		}

		protected override void ShowFreeSpinsBg()
		{
			if (!_isFreeSpin.IsSatisfied())
			{
				return;
			}

			base.ShowFreeSpinsBg();
		}
	}
}
