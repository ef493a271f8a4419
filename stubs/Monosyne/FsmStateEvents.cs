// Stand-in for Monosyne's state event sending (Monosyne.Fsm): a state sends an engine event to the state machine it
// is in; a state machine (the root one, too) takes the event itself.
using Monosyne.Events;

namespace Monosyne.Fsm
{
    public static class StateEventExtension
    {
        /// <summary>Sends an event to the state machine the state is in, or to the state machine itself.</summary>
        public static void SendEvent(this AbstractState state, Event e)
        {
            if (state is ExclusiveState stateMachine)
            {
                stateMachine.SendEvent(e);
            }
            else
            {
                state.Parent?.SendEvent(e);
            }
        }
    }
}
