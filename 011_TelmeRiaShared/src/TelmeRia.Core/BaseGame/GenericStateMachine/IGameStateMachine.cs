using System;
using Monosyne.Events;
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>The game state machine: states and transitions put together from behaviors, driven by spin and response events.</summary>
    public interface IGameStateMachine
    {
        ExclusiveState Root { get; }
        void DoSpin();
        void DoStop();
        void Resume();
        void SendEvent(Event e);
        AbstractState GetActiveState();
        bool ActiveStateIs(string state);
        T GetState<T>(string id) where T : AbstractState;
        bool HasState(string id);
        T GetTransition<T>(string from, string to) where T : class;
    }

    public interface IGameStateMachine<TResponse> : IGameStateMachine
    {
        ResponseHolder<TResponse> ResponseHolder { get; }
        void DoStart(TResponse response);
    }
}
