/*
 * Filters the footer's win messages around the end of a bonus. Subscribe hooks the "Bonus"
 * response state's Exited event, which raises a one-shot flag. The next SendWinMessage call clears
 * that flag and sends nothing. While the flag is down, win messages are still skipped whenever the
 * "IsFreeSpinsEnd" condition holds; otherwise the base sender handles them.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;


namespace TelmeRia.Slot.Slot.Slot283
{
	internal class Slot283FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ICondition _endFreeSpinsCondition;
        /// <summary>
        /// One-shot flag set by OnBonusExited; it suppresses exactly one later SendWinMessage call.
        /// </summary>
        private bool _isBonusEnded;

        public Slot283FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine, IConditionProvider conditionProvider)
        {
            _stateMachine = stateMachine;
            _endFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetResponseState("Bonus").Exited += OnBonusExited;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetResponseState("Bonus").Exited -= OnBonusExited;

            base.Unsubscribe();
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The flag is checked first, so the free-spins-end condition is not evaluated on the
            // call that consumes it.
            if (_isBonusEnded)
            {
                _isBonusEnded = false;
                return;
            }

            if (_endFreeSpinsCondition.IsSatisfied())
            {
                return;
            }

            base.SendWinMessage(current, previous);
        }

        private void OnBonusExited()
        {
            _isBonusEnded = true;
        }
    }
}
