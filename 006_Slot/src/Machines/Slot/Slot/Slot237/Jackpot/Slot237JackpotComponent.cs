/*
 * Extends the Slot211 jackpot component so the bet used for the jackpot values depends on which
 * side of a denomination bet value the current bet is on. Initialize takes the last denomination
 * feature id from the start response, stores its bet value, and refreshes and animates the
 * jackpots. ParseProgressiveStates keeps the average bets from each parsed response. GetBet picks
 * one of those average bets and scales it by the line count. Bet changes refresh the jackpots only
 * when the total bet actually differs.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot125.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Scene.V3;
using Slots.Common.ShiftedCounter;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot237.Jackpot
{
	class Slot237JackpotComponent : Slot211.Slot211JackpotComponent
	{
		private double _denominationBet;
		private IReadOnlyList<double> _averageBets;

		public Slot237JackpotComponent(
			IList<int> jackpotProgressiveIds,
			IJackpotConfig slotConfig,
			IGameStateMachine<SpinResponse> stateMachine)
			: base(jackpotProgressiveIds, slotConfig, stateMachine)
		{
		} //Slot237JackpotComponent()

		public override void Initialize()
		{
			base.Initialize();

			var denominationFeature = StartGameResponse.GetDenominationFeature();
			var denominationId = denominationFeature.Last();

			_denominationBet = MachineEnvironment.BetManager.GetBetValue(denominationId);

			UpdateJackpots(false);
			StartJackpotsAnimations(false);
			
		} // Initialize()

		protected override LineCells GetCountingLine(
			CellPropsProvider cellPropsProvider,
			AbstractNode jpHolder,
			ContainerNode counterHolder,
			BitmapTextNode sample)
		{
			var clones = GetClonedTexts(sample, counterHolder);

			var line = new JackpotLineCells(
				counterHolder.BoundingRect.Size(),
				sample.BoundingRect.Size(),
				JackpotConfig.JackpotShiftDuration,
				clones,
				cellPropsProvider);

			return line;
		}

		protected override double GetBet()
		{
			// A bet strictly below the denomination value uses the first average bet; an equal or
			// higher bet uses the last. Example: denomination 5, average bets [0.1, 0.4] and 20
			// lines give 0.1 * 20 = 2 for a bet of 2, and 0.4 * 20 = 8 for a bet of 5.
			var isFirstBet = MachineEnvironment.BetManager.FeatureValue < _denominationBet;

			// Requires ParseProgressiveStates to have filled _averageBets first.
			var averageBet = isFirstBet ? _averageBets.First() : _averageBets.Last();

			return averageBet * MachineEnvironment.BetManager.LinesCount;
		}

		protected override void ParseProgressiveStates(SpinResponse spinResult, bool onStart = false)
		{
			base.ParseProgressiveStates(spinResult, onStart);

			_averageBets = spinResult
				.GetAverageBetFeature()
				.Select(x => x.AverageBet)
				.ToList();
		}

		public override void Handle(BetChanged message)
		{
			// A message with the same total as last time is ignored, so the jackpots are not
			// recounted or re-animated.
			if (LastTotalBet == message.TotalBet)
			{
				return;
			}

			UpdateJackpots(false);
			StartJackpotsAnimations(true);

			LastTotalBet = message.TotalBet;
		}

		protected override CellPropsProvider GetCellPropsProvider()
		{
			return base.GetCellPropsProvider()
				.WithCellShift('1', 0.2f);
		}
	}
}
