/*
 * Sends the footer win message for slot 270 when the state machine leaves the "StickIcons"
 * response state, and holds it back when the free-spins-end condition is satisfied. Subscribing
 * and unsubscribing attach and detach the same handler on that state. Each extra attach adds
 * another invocation, so subscribing twice without detaching would send the message twice.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot270
{
    internal class Slot270FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IConditionProvider _conditionProvider;

        public Slot270FooterEventSenderComponent(IGameStateMachine<SpinResponse> stm, IConditionProvider conditionProvider)
        {
            _stm = stm;
            _conditionProvider = conditionProvider;
        }

        protected override void SubscribeWinAmount()
        {
            _stm.GetResponseState("StickIcons").ParamedExited += SendWinMessage;
        }

        protected override void UnSubscribeFreeSpins()
        {
            _stm.GetResponseState("StickIcons").ParamedExited -= SendWinMessage;
        }

        /// <summary>
        /// Returning early at free-spins end means the base send never runs for that response.
        /// </summary>
        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (_conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd").IsSatisfied())
            {
                return;
            }
            base.SendWinMessage(current, previous);
        }
    }
}
