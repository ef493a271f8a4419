using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Events;
using AbstractState = Monosyne.Fsm.AbstractState;
using AbstractTransition = Monosyne.Fsm.AbstractTransition;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.States;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>
    /// The game state machine put together from its behaviors (each after the ones it needs): starts in InitGame with the
    /// start response, goes on with spin events and the responses the MakeRequest state brings.
    /// </summary>
    public class GenericGameStateMachine<TResponse> : IGameStateMachine<TResponse>
    {
        public const string InitGameState = "InitGame";

        private readonly StateMachineBehaviorBuilder<TResponse> _builder;

        public GenericGameStateMachine(IEnumerable<IStateMachineBehavior> behaviors, ResponseHolder<TResponse> responseHolder)
        {
            ResponseHolder = responseHolder;
            Root = new ExclusiveState { Id = "GameStateMachine" };
            _builder = new StateMachineBehaviorBuilder<TResponse>(Root, responseHolder);
            var ordered = Order(behaviors.ToList());
            foreach (var behavior in ordered) behavior.ConfigureStates(_builder, Root);
            foreach (var behavior in ordered) behavior.ConfigureTransitions(_builder);
        }

        public ExclusiveState Root { get; }
        public ResponseHolder<TResponse> ResponseHolder { get; }

        /// <summary>Starts the machine in InitGame with the start (or recovery) response.</summary>
        public void DoStart(TResponse response)
        {
            ResponseHolder.PushResponse(response);
            var init = _builder.Find(InitGameState);
            if (Root.ActiveState == null) Root.ChangeState(init ?? Root.States.FirstOrDefault());
            else if (init != null) Root.ChangeState(init);
            Root.SendEvent(new ResponseEvent<TResponse>(response));
        }

        public void DoSpin() => Root.SendEvent(new SpinEvent());

        public void DoStop() => Root.SendEvent(new StopEvent());

        /// <summary>Lets the machine go on where its state waits for it (RespinsAnimationComponent's BeginRespins and EndOfRespins
        /// enter actions): the current response is posted again for the active state's transitions; not in MakeRequest, which
        /// waits for the answer to its request (a Resume after the Stop's work, GraphicsSlotGame's, that comes once the machine
        /// has gone on to the next request would take it to Stop again with the answer before).</summary>
        public void Resume()
        {
            Root.Resume();
            lock (Root) // the state read and the event posted at once: not after another thread moved the machine on to MakeRequest
                if (!ActiveStateIs(GameStates.MakeRequest)) Root.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse));
        }

        public void SendEvent(Event e) => Root.SendEvent(e);

        public AbstractState GetActiveState() => Root.GetActiveStates().LastOrDefault();

        public bool ActiveStateIs(string state) => Root.GetActiveStates().Any(s => s.Id == state);

        public T GetState<T>(string id) where T : AbstractState => _builder.Find(id) as T;

        public bool HasState(string id) => _builder.Find(id) != null;

        public T GetTransition<T>(string from, string to) where T : class =>
            StateMachineBehaviorBuilder<TResponse>.AllTransitions(Root).OfType<T>()
                .FirstOrDefault(t => (t as AbstractTransition)?.Source?.Id == from && (t as AbstractTransition)?.Target?.Id == to);

        private static List<IStateMachineBehavior> Order(IList<IStateMachineBehavior> behaviors)
        {
            var result = new List<IStateMachineBehavior>();
            var visiting = new HashSet<IStateMachineBehavior>();

            void Visit(IStateMachineBehavior behavior)
            {
                if (result.Contains(behavior) || !visiting.Add(behavior)) return;
                foreach (var required in behavior.RequiredBehaviors)
                    foreach (var dependency in behaviors.Where(b => b.BehaviorType == required))
                        Visit(dependency);
                result.Add(behavior);
            }

            foreach (var behavior in behaviors) Visit(behavior);
            return result;
        }
    }
}
