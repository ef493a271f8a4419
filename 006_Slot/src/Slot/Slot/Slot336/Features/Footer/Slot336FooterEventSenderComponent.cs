/*
 * Sends the footer win message for this slot, skipping spins that match the IsReSpins condition
 * and reporting the larger of the win amount and the free-spin amount.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot137.Footer;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot336.Features.Footer
{
    internal class Slot336FooterEventSenderComponent :
        Slot137FooterEventSenderComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private IResponseCondition<SpinResponse> _reSpinCondition;

        public Slot336FooterEventSenderComponent(IEventAggregator eventAggregator,
            IGameStateMachine<SpinResponse> stateMachine, IConditionProvider conditionProvider) :
            base(stateMachine)
        {
            _eventAggregator = eventAggregator;
            _reSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins");
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Must follow base.Subscribe, so that any subscription of SendWinMessage to the
            // free-spin state's ParamedExited event made there is removed and leaving free spins
            // does not send a win through that event.
            StateMachine.GetFreeSpin().ParamedExited -= SendWinMessage;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (_reSpinCondition.IsSatisfied(current, previous))
            {
                return;
            }

            // Example: WinAmount 0 with FreeSpinsAmount 10 animates 10; the first Win argument is
            // that value cast to long.
            var valueToAnimate = System.Math.Max(current.WinAmount, current.FreeSpinsAmount);

            _eventAggregator.SendMessage(new Win((long) valueToAnimate, valueToAnimate));
        }
    }
}
