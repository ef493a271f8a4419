/*
 * Chooses how extra win lines are shown. While the "IsFreeSpins" condition holds they play one
 * after another; otherwise they all play at once. The token is passed through unchanged.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot275.ExtraWinLine;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293ExtraWinLineWorker : IWorker
{
	private readonly ISlot275ExtraWinLineController _winLineController;

	private readonly IConditionProvider _conditionProvider;

	public Slot293ExtraWinLineWorker(ISlot275ExtraWinLineController winLineController, IConditionProvider conditionProvider)
	{
		_winLineController = winLineController;
		_conditionProvider = conditionProvider;
	}

	public Task DoWorkAsync(CancellationToken token)
	{
		// The condition is looked up and evaluated on every run, so the choice follows the current
		// game state rather than the state at construction.
		if (_conditionProvider.GetCondition<ICondition>("IsFreeSpins").IsSatisfied())
		{
			return _winLineController.ShowSequentialWinAsync(token);
		}
		return _winLineController.ShowParallelWinAsync(token);
	}
}
