using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.SlotCommon.Slot57.Transitions
{
    // The free-fall slots' transitions: a collapsing response (the win icons explode and new icons fall in) leads
    // to the "Respin" state, which asks for the next fall; its response leads back to "Stop".

    /// <summary>A regular spin won and the reels collapse: the icons fall again.</summary>
    public class RegularSpinToRespin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public RegularSpinToRespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response.IsCollapsing;
    }

    /// <summary>A free spin won and the reels collapse: the icons fall again.</summary>
    public class FreeSpinToRespin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public FreeSpinToRespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response.IsCollapsing;
    }

    /// <summary>A fall stopped on a new win: the reels collapse once more.</summary>
    public class StopToReSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public StopToReSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            re.Response.IsCollapsing && PreviousResponse != null && PreviousResponse.IsCollapsing;
    }

    /// <summary>The response of a fall came: the fallen icons stop.</summary>
    public class RespinToStop<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public RespinToStop(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;
    }

    /// <summary>The game starts in the middle of a fall (the last session ended in it): the fall is recovered.</summary>
    public class InitToRespinRecovery<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToRespinRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder) { }

        /// <summary>The response the game starts with.</summary>
        public new TResponse CurrentResponse => base.CurrentResponse;

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response.IsCollapsing;
    }
}
