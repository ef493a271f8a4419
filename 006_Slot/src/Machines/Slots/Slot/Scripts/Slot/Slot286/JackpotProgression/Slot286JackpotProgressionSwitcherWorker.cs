/*
 * A worker step that shows the letter container when the "IsOneOfJackpotProgression" condition
 * holds and hides it otherwise.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	public class Slot286JackpotProgressionSwitcherWorker : IWorker
	{
		private readonly IConditionProvider _conditionProvider;
		private readonly Lazy<AbstractNode> _itemsHolder;

		public Slot286JackpotProgressionSwitcherWorker(ISlotSceneProvider slotSceneProvider,
			IConditionProvider conditionProvider,
			Slot286JackpotProgressionConfig progressionConfig)
		{
			_conditionProvider = conditionProvider;
			_itemsHolder = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(progressionConfig.JackpotProgressionItemsHolder));
		}

		public Task DoWorkAsync(CancellationToken token)
		{
			// The condition is fetched and evaluated on each run, so the result follows the
			// current state.
			var condition = _conditionProvider.GetCondition<ICondition>("IsOneOfJackpotProgression");
			_itemsHolder.Value.PostStateMachineEvent(condition.IsSatisfied() ? "show" : "hide");
			return Task.CompletedTask;
		}
	}
}
