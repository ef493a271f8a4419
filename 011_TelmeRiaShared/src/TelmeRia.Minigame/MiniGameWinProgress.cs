/*
 * Base for counting mini-game win progress in one integer slot per step. Derived classes parse
 * responses through Readin.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine;


namespace TelmeRia.Minigame
{
	public abstract class MiniGameWinProgress
	{
		protected readonly int[] _steps;

		public abstract IMiniGameWinResult Readin(BonusLevelResponse response);

		protected MiniGameWinProgress(int stepsCount) { _steps = new int[stepsCount]; }

		/// <summary>
		/// win.Id is used as an index directly, so it must lie in 0..stepsCount-1. GetSteps returns
		/// a new list.
		/// </summary>
		public virtual int GetStep(IMiniGameWinResult win) => _steps[win.Id];

		public List<int> GetSteps() => _steps.ToList();
	}
}
