/*
 * State machine behaviour registered as the no-win-lines type, and it requires the free spin
 * behaviour. On entering the state named "Scatter", it sends the response event only when the
 * current spin's scatter type equals "FREE_SPINS". Any other scatter type gets no event from here.
 * It adds no transitions of its own.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322
{
    public class Slot322StateMachineBehavior : StateMachineBehaviorBase<SpinResponse>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.NoWinLines;

        public Slot322StateMachineBehavior(ResponseHolder<SpinResponse> responseHolder,
            IResponseProvider<SpinResponse> responseProvider)
            : base(responseHolder)
        {
            _responseProvider = responseProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.FreeSpin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.OnState("Scatter")
                .SubscribeOnEntered(() => SendConditionalSpinEvent(stm));
        }

        /// <summary>
        /// The comparison uses C# string equality, which is case-sensitive. A null scatter type
        /// simply fails to match and sends nothing.
        /// </summary>
        private void SendConditionalSpinEvent(ExclusiveState stm)
        {
            if (_responseProvider.Current.ScatterType == "FREE_SPINS")
            {
                SendResponseEvent(stm);
            }
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
        }
    }
}
