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
    }

    public interface IGameStateMachine<TResponse> : IGameStateMachine
    {
        ResponseHolder<TResponse> ResponseHolder { get; }
        void DoStart(TResponse response);
        T GetState<T>(string id) where T : AbstractState;
        T GetTransition<T>(string from, string to) where T : class;
    }

    /// <summary>Names a transition by its type and its source and target states.</summary>
    public class TransitionIndex
    {
        public TransitionIndex(Type type, string from, string to)
        {
            Type = type;
            From = from;
            To = to;
        }

        public Type Type { get; }
        public string From { get; }
        public string To { get; }

        public static TransitionIndex FromType<T>(string from, string to) => new TransitionIndex(typeof(T), from, to);

        public override string ToString() => $"{Type.Name}({From} -> {To})";
    }
}
