/*
 * Good-fortune controller that passes each animation request to one of two inner controllers. It
 * checks the "IsReSpins" condition at call time and uses the re-spin controller when the condition
 * holds. Otherwise it uses the regular controller.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot371.GoodFortune
{
	public class Slot371GoodFortuneConditionalController : ISlot336GoodFortuneController
	{
		public Slot371GoodFortuneConditionalController(
			IConditionProvider conditionProvider,
			ISlot336GoodFortuneController regularController,
			ISlot336GoodFortuneController rsController)
		{
			_regularController = regularController;
			_rsController = rsController;
			_isRs = conditionProvider.GetCondition<ICondition>("IsReSpins");
		}

		public Task PlayGoodFortuneAnimationAsync(IList<Slot336ReSpinScatterUpdateModel> scatModel, CancellationToken token)
		{
			// The condition is checked on every call rather than cached, so a mode change between
			// calls picks the other controller.
			if (!_isRs.IsSatisfied())
			{
				return _regularController.PlayGoodFortuneAnimationAsync(scatModel, token);
			}
			else
			{
				return _rsController.PlayGoodFortuneAnimationAsync(scatModel, token);
			}
		}

		private readonly ISlot336GoodFortuneController _regularController;
		private readonly ISlot336GoodFortuneController _rsController;
		private readonly ICondition _isRs;
	}
}
