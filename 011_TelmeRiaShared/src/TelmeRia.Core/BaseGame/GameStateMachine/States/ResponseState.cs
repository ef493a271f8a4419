using System;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using BaseState = Monosyne.Fsm.BaseState;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;

namespace TelmeRia.Core.BaseGame.GameStateMachine.States
{
    /// <summary>A state of the game state machine that tells its listeners the current and previous response.</summary>
    public interface IResponseState<out TResponse>
    {
        string Id { get; }
        bool IsActive { get; }
        TResponse CurrentResponse { get; }
        TResponse PreviousResponse { get; }
        AbstractIntervalAction StateEnterAction { get; set; }
        event Action Entering;
        event Action Entered;
        event Action Exited;
        event Action<TResponse, TResponse> ParamedEntering;
        event Action<TResponse, TResponse> ParamedEntered;
        event Action<TResponse, TResponse> ParamedExited;
    }

    public class ResponseState<TResponse> : BaseState, IResponseState<TResponse>
    {
        public ResponseState(string id, ResponseHolder<TResponse> responseHolder) : base(id)
        {
            ResponseHolder = responseHolder;
        }

        protected ResponseHolder<TResponse> ResponseHolder { get; }
        public TResponse CurrentResponse => ResponseHolder.CurrentResponse;
        public TResponse PreviousResponse => ResponseHolder.PreviousResponse;

        public AbstractIntervalAction StateEnterAction
        {
            get => EnterAction;
            set => EnterAction = value;
        }

        public event Action<TResponse, TResponse> ParamedEntering;
        public event Action<TResponse, TResponse> ParamedEntered;
        public event Action<TResponse, TResponse> ParamedExited;

        public override void Enter()
        {
            ParamedEntering?.Invoke(CurrentResponse, PreviousResponse);
            // the listeners are told as the state is entered: where its enter action is done at once, before the events held
            // meanwhile take the machine on to the next states
            var told = EnteredWithResponse;
            Action tell = () =>
            {
                if (told) return;
                told = true;
                RaiseParamedEntered();
            };
            EnterActionDone += tell;
            base.Enter();
            EnterActionDone -= tell;
            tell();
        }

        /// <summary>True where the state's paramed listeners get the response it brings (MakeRequest's: the new one and the last).</summary>
        protected virtual bool EnteredWithResponse => false;

        protected void RaiseParamedEntered() => ParamedEntered?.Invoke(CurrentResponse, PreviousResponse);

        public override void Exit()
        {
            base.Exit();
            ParamedExited?.Invoke(CurrentResponse, PreviousResponse);
        }
    }

    /// <summary>A state that waits for the answer to its request: its response transitions take only that answer (null until it comes).</summary>
    public interface IRequestState { object Answer { get; } }

    /// <summary>Makes the spin request on entering; the response goes to the holder and on as a response event.</summary>
    public class MakeRequest<TResponse> : ResponseState<TResponse>, IRequestState where TResponse : class
    {
        private readonly ISpinRequestor<TResponse> _requestor;
        private int _requestId;

        public MakeRequest(string id, ResponseHolder<TResponse> responseHolder, ISpinRequestor<TResponse> requestor) : base(id, responseHolder)
        {
            _requestor = requestor;
        }

        protected override bool EnteredWithResponse => true;

        public object Answer { get; private set; }

        public override void Enter()
        {
            Answer = null;
            base.Enter();
            RequestAsync();
        }

        private async void RequestAsync()
        {
            var requestId = ++_requestId;
            var response = await _requestor.DoRequest();
            if (response == null || !IsActive || requestId != _requestId) return;
            ResponseHolder.PushResponse(response);
            Answer = response;
            RaiseParamedEntered();
            SendEvent(new ResponseEvent<TResponse>(response));
        }
    }

    /// <summary>The state the reels stop in; its listeners read the response the reels stopped on.</summary>
    public class StopState<TResponse> : ResponseState<TResponse>
    {
        public StopState(string id, ResponseHolder<TResponse> responseHolder) : base(id, responseHolder) { }

        /// <summary>A stop state made for its parent state (the builder's AddState puts it there).</summary>
        public StopState(Monosyne.Fsm.ExclusiveState parent, string id, ResponseHolder<TResponse> responseHolder) : this(id, responseHolder) { }
    }
}
