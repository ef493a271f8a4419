/*
 * Handles jackpot wins as a runner step. Run reads the won items, disables the fake counter and
 * holds the runner's awaiter while it walks the items in order. For each item it may show the
 * jackpot popup, then sets that jackpot's prize pool to zero and updates its panel. The popup is
 * shown only when the spin response has a progressive state for that jackpot and the JackpotWin
 * condition accepts that state. Each jackpot type maps to an id, and the id maps to a progressive
 * id, through two configs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Slot.Slot.Slot290.Jackpot;
using Monosyne.Fsm;
using Slots.Common.API.Model.Machine;
using Slots.Common.StagesBase;
using Monosyne.Tools;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
	using Shared.Slot.Components.Jackpot;
	using Shared.Slot.Components.Jackpot.Modular.Common.Counting;
	using Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
	using Shared.Slot.Components.Jackpot.Modular.Common.Win;
	using Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;

	using Shared.Slot.EnvironmentComponents.Decorators;


	public class Slot307JackpotComponent : SlotComponent, IRunnerComponent
	{
		private readonly Slot286JackpotConfig _jackpotConfig;
		private readonly ISlot307JackpotPopupManager _jackpotPopupManager;
		private readonly IJackpotPanelController _jackpotPanelController;
		private readonly IJackpotTypeToIdMappingConfig _jackpotTypeToIdMappingConfig;
		private readonly IJackpotWinItemsProvider _jackpotWinItemsProvider;
		private readonly Slot290JackpotPrizePoolController _prizePoolController;
		private readonly IFakeCountingController _fakeCountingController;
		private readonly IStartGameResponseProvider _startGameResponseProvider;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IStageHolder _stageHolder;
		private readonly ICondition<ProgressiveState> _winCondition;
		
		/// <summary>
		/// Uses the start-game spin response when no spin response is current yet.
		/// </summary>
		private SpinResponse LastResponse => _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

		public Slot307JackpotComponent(Slot290JackpotPrizePoolController prizePoolController,
			IFakeCountingController fakeCountingController, IStartGameResponseProvider startGameResponseProvider,
			IResponseProvider<SpinResponse> responseProvider, IConditionProvider conditionProvider,
			Slot286JackpotConfig jackpotConfig, ISlot307JackpotPopupManager jackpotPopupManager,
			IJackpotPanelController jackpotPanelController, IJackpotTypeToIdMappingConfig jackpotTypeToIdMappingConfig,
			IJackpotWinItemsProvider jackpotWinItemsProvider, IStageHolder stageHolder)
		{
			_prizePoolController = prizePoolController;
			_fakeCountingController = fakeCountingController;
			_startGameResponseProvider = startGameResponseProvider;
			_responseProvider = responseProvider;
			_jackpotConfig = jackpotConfig;
			_jackpotPopupManager = jackpotPopupManager;
			_jackpotPanelController = jackpotPanelController;
			_jackpotTypeToIdMappingConfig = jackpotTypeToIdMappingConfig;
			_jackpotWinItemsProvider = jackpotWinItemsProvider;
			_stageHolder = stageHolder;
			_winCondition = conditionProvider.GetGenericCondition<ProgressiveState>("JackpotWin");
		}

		private async Task ProcessWinItemsAsync(NamedJackpot jackpotType)
		{
			var token = _stageHolder.CurrentStage.StageCancellationToken;
			// If the stage is already cancelled, the popup is skipped, but Run still resets the
			// pool and panel for this item.
			if (token.IsCancellationRequested)
			{
				return;
			}

			try
			{
				// The type maps to an index into JackpotProgressiveIds. Run repeats the same two
				// lookups.
				var id = _jackpotTypeToIdMappingConfig.TypeToIdMapping[jackpotType];
				var progressiveId = _jackpotConfig.JackpotProgressiveIds[id];
				if (!LastResponse.TryGetProgressiveState(progressiveId, out var state))
				{
					return;
				}

				if (!_winCondition.IsSatisfied(state))
				{
					return;
				}
				
				
				await _jackpotPopupManager.ShowPopupAsync(id, token);
			}
			catch (OperationCanceledException ex)
			{
				// Cancellation during the popup is written to the console and not rethrown, so Run
				// goes on to the next item.
				Console.WriteLine(ex);
			}
		}

		public async void Run(Awaiter<bool> awaiter)
		{
			var winItems = _jackpotWinItemsProvider.GetWonItems();
			// With no wins, the awaiter is never referenced and the fake counter is left as it
			// was.
			if (!winItems.Any())
			{
				return;
			}

			if (winItems.Any())
			{
				_fakeCountingController.Disable();
			}

			// AddRef and Release bracket the loop over all won items. The fake counter is enabled
			// again only after Release.
			awaiter.AddRef();
			// Example: wins for types A then B give popup A, pool A set to 0.0 and panel A
			// updated, then the same steps for B.
			foreach (var winData in winItems)
			{
				await ProcessWinItemsAsync(winData.Type);

				var id = _jackpotTypeToIdMappingConfig.TypeToIdMapping[winData.Type];
				var progressiveId = _jackpotConfig.JackpotProgressiveIds[id];
				_prizePoolController.UpdatePrizePoolById(progressiveId, 0.0);
				_jackpotPanelController.UpdateForJackpot(winData.Type);
			}

			awaiter.Release();

			_fakeCountingController.Enable();
		}
	}
}
