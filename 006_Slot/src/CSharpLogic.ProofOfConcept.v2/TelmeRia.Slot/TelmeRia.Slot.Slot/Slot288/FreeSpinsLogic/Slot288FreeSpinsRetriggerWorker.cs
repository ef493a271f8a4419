/*
 * Plays the scatter animation only when the free spins re-trigger condition holds, and otherwise
 * completes without doing anything.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic.Retrigger;

[UsedImplicitly]
public class Slot288FreeSpinsRetriggerWorker : IWorker
{
	private readonly Slot288FreeSpinsScatterController _freeSpinsScatterController;
	private readonly ICondition _isFreeSpinsReTrigger;

	public Slot288FreeSpinsRetriggerWorker(IConditionProvider conditionProvider, Slot288FreeSpinsScatterController freeSpinsScatterController)
	{
		_freeSpinsScatterController = freeSpinsScatterController;
		// The condition object is fetched once here, but it is evaluated again on every
		// DoWorkAsync call.
		_isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		if (_isFreeSpinsReTrigger.IsSatisfied())
		{
			await _freeSpinsScatterController.ScatterAnimationProcessAsync(token);
		}
	}
}
