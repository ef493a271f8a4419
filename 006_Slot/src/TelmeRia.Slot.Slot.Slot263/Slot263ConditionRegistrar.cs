/*
 * Registers the IsRegularSpins condition as the inverse of a composite over two checks on the
 * start-game spin response: the scatter flag and a nonzero free-spins count. Each check reads the
 * response when it is evaluated.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using static TelmeRia.Core.Conditions.ConditionExtensions;

namespace TelmeRia.Slot.Slot.Slot263
{
	internal class Slot263ConditionRegistrar : IConditionRegistrar
	{
		private readonly IStartGameResponseProvider _startGame;

		public Slot263ConditionRegistrar(IStartGameResponseProvider startGame)
		{
			_startGame = startGame;
		}

		public void RegisterConditions(IConditionProvider provider)
		{
			var isScatter = new FuncCondition(() => _startGame.Response.SpinResponse.IsScatter);
			var isBonus = new FuncCondition(() => _startGame.Response.SpinResponse.FreeSpins.Count > 0);
			var totalResultCondition = new CompositeCondition(true, isBonus, isScatter).GetInverted();
			provider.RegisterCondition("IsRegularSpins", totalResultCondition);
		}
	}
}
