/*
 * Computes the jackpot bet as the server-reported average bet times the line count. Each parsed
 * spin response with a positive average bet moves the previous value into _oldAverageBet. When a
 * spin-driven update sees the two differ by more than 0.1, it first runs a non-spin update.
 * Free-spin buttons, bet-change handling and the panel button click are overridden to do nothing.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using Monosyne.Ext;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Slots.Common;
using Slots.Common.ShiftedCounter;
using ZALVETIA.Common.UI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using Monosyne.Entities;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.SlotCommon.Slot179;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179JackpotComponent : Slot125JackpotComponent
	{
		private double _oldAverageBet;
		protected double _averageBet = 1d;

		public Slot179JackpotComponent(
			IList<int> jackpotProgressiveIds,
			IJackpotConfig slotConfig,
			TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine
		) : base(jackpotProgressiveIds, slotConfig, stateMachine)
		{
		}

		protected override double GetBet()
		{
			return _averageBet * MachineEnvironment.BetManager.LinesCount;
		}

		protected override void ParseProgressiveStates(SpinResponse spinResult, bool onStart = false)
		{
			base.ParseProgressiveStates(spinResult, onStart);
			// Zero or negative averages leave both stored values untouched, so the last known
			// average stays in use.
			if (spinResult.AverageBet > 0d)
			{
				_oldAverageBet = _averageBet;
				_averageBet = spinResult.AverageBet;
			}
		}

		protected override void UpdateJackpots(bool onSpin)
		{
			// Example: an average moving from 1 to 2.5 differs by 1.5, so jackpots get a non-spin
			// refresh before the spin update. Before any parse, the old value is 0 and the current
			// is 1, which also triggers it.
			if (Math.Abs(_oldAverageBet - _averageBet) > 0.1f && onSpin)
			{
				base.UpdateJackpots(false);
			}
			base.UpdateJackpots(onSpin);
		}

		protected override void InitializeFreeSpinsButtons()
		{ }

		public override void Handle(BetEvents.BetChanged message)
		{ }

		protected override void OnJackpotPanelButtonClicked()
		{ }

		protected override CellPropsProvider GetCellPropsProvider()
		{
			return base.GetCellPropsProvider().WithCellShift('1', 0.15f);
		}
	}
}
