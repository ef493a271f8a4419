/*
 * Routes each respin lifecycle step to one of two controllers, a five-icons respin controller or a
 * regular respin controller. Begin, recovery and pre-process steps choose by the
 * "Is5IconsRespinFeatureActive" condition, while process, retrigger and end steps choose by the
 * "Is5IconsRespinFeatureEnd" condition. Both conditions are fetched once at construction but
 * evaluated again on every call, so consecutive steps can go to different controllers when the
 * condition results change between calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;


namespace TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.FiveIconsRespin
{
	class Slot280PFTD5IconsReSpinsBaseConditionalController : ISlot280ReSpinsController
	{
		private readonly ISlot280ReSpinsController _reSpinsController;
		private readonly ISlot280ReSpinsController _5IconsReSpinsController;

		/// <summary>
		/// Queried on each Begin, Recovery and PreProcess call; when it is satisfied, the
		/// five-icons controller handles the step.
		/// </summary>
		private readonly ICondition _5IconsRespinActiveCondition;
		/// <summary>
		/// Governs Process, Retrigger and End, so the end-phase steps follow a separate rule from
		/// the start-phase steps.
		/// </summary>
		private readonly ICondition _5IconsRespinEndCondition;

		public Slot280PFTD5IconsReSpinsBaseConditionalController(
			ISlot280ReSpinsController reSpinsController,
			ISlot280ReSpinsController fiveIconsReSpinsController,
			IConditionProvider conditionProvider)
		{
			_reSpinsController = reSpinsController;
			_5IconsReSpinsController = fiveIconsReSpinsController;

			_5IconsRespinActiveCondition = conditionProvider.GetCondition<ICondition>("Is5IconsRespinFeatureActive");
			_5IconsRespinEndCondition = conditionProvider.GetCondition<ICondition>("Is5IconsRespinFeatureEnd");
		}

		public Task BeginAsync(CancellationToken token)
		{
			return IfActiveAsync(
				() => _5IconsReSpinsController.BeginAsync(token),
				() => _reSpinsController.BeginAsync(token));
		}

		public Task RecoveryAsync(CancellationToken token)
		{
			return IfActiveAsync(
				() => _5IconsReSpinsController.RecoveryAsync(token),
				() => _reSpinsController.RecoveryAsync(token));
		}

		public Task PreProcessAsync(CancellationToken token)
		{
			return IfActiveAsync(
				() => _5IconsReSpinsController.PreProcessAsync(token),
				() => _reSpinsController.PreProcessAsync(token));
		}

		public Task ProcessAsync(CancellationToken token)
		{
			return IfEndAsync(
				() => _5IconsReSpinsController.ProcessAsync(token),
				() => _reSpinsController.ProcessAsync(token));
		}

		public Task RetriggerAsync(CancellationToken token)
		{
			return IfEndAsync(
				() => _reSpinsController.BeginAsync(token),
				() => _reSpinsController.RetriggerAsync(token));
		}

		public Task EndAsync(CancellationToken token)
		{
			return IfEndAsync(
				() => _5IconsReSpinsController.EndAsync(token),
				() => _reSpinsController.EndAsync(token));
		}

		/// <summary>
		/// Both branches are passed as delegates, so only the chosen controller's method is invoked
		/// and the other is never started; task1 runs when the active condition holds, task2
		/// otherwise.
		/// </summary>
		private Task IfActiveAsync(Func<Task> task1, Func<Task> task2)
		{
			if (_5IconsRespinActiveCondition.IsSatisfied()) return task1();
			return task2();
		}

		private Task IfEndAsync(Func<Task> task1, Func<Task> task2)
		{
			// Same deferred choice as IfActiveAsync, but task1 runs when the end condition holds.
			if (_5IconsRespinEndCondition.IsSatisfied()) return task1();
			return task2();
		}
	}
}
