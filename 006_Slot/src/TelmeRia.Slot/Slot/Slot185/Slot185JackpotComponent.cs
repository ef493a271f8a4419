using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Slots.Common.ShiftedCounter;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot185
{
    /// <summary>
    /// Slot185's jackpot panel: as 179's, its jackpots count on the machine's average bet (not the player's bet), here
    /// over the given count of lines.
    /// </summary>
    internal class Slot185JackpotComponent : Slot125JackpotComponent
    {
        private readonly int _linesCount;
        private double _oldAverageBet;
        private double _averageBet = 1d;

        public Slot185JackpotComponent(
            IList<int> jackpotProgressiveIds,
            IJackpotConfig slotConfig,
            IGameStateMachine<SpinResponse> stateMachine,
            int linesCount) : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
            _linesCount = linesCount;
        }

        protected override double GetBet()
        {
            return _averageBet * _linesCount;
        }

        protected override void ParseProgressiveStates(SpinResponse spinResult, bool onStart = false)
        {
            base.ParseProgressiveStates(spinResult, onStart);
            if (spinResult.AverageBet > 0d)
            {
                _oldAverageBet = _averageBet;
                _averageBet = spinResult.AverageBet;
            }
        }

        protected override void UpdateJackpots(bool onSpin)
        {
            if (Math.Abs(_oldAverageBet - _averageBet) > 0.1f && onSpin)
            {
                base.UpdateJackpots(false);
            }
            base.UpdateJackpots(onSpin);
        }

        protected override void InitializeFreeSpinsButtons()
        {
        }

        public override void Handle(BetEvents.BetChanged message)
        {
        }

        protected override void OnJackpotPanelButtonClicked()
        {
        }

        protected override CellPropsProvider GetCellPropsProvider()
        {
            return base.GetCellPropsProvider().WithCellShift('1', 0.15f);
        }
    }
}
