/*
 * Sorts spin responses into outcomes and ties each outcome to one move of the game state machine.
 * SpinOutcome holds the predicates. Each response transition applies them in ResponseEventTest to
 * the response of an event its base accepts, and some also apply them to PreviousResponse from the
 * shared ResponseHolder. The event transitions test only the event's type. The five classes named
 * ...ToFreeSpin derive from RepostResponseTransition and override RepostEvent to send a new
 * SpinEvent to the root state, so the next free spin is requested without the player. The
 * predicates read the response, so apart from the tests that return true, only the Init
 * transitions, which check for null first, can take a null response.
 */
using Monosyne.Fsm;
using AbstractState = Monosyne.Fsm.AbstractState;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions
{
    /// <summary>What a spin response leads to, as the base transitions of the game state machine read it.</summary>
    public static class SpinOutcome
    {
        /// <summary>
        /// The flag is read as it is. Several tests below exclude it, so a scatter response that
        /// also carries free spins fails those tests and is left to the scatter transitions.
        /// </summary>
        public static bool IsScatter(SpinResponse r) => r.IsScatter;
        public static bool IsBonus(SpinResponse r) => r.IsBonus;
        /// <summary>
        /// A null list and an empty one both count as no free spins. For example, FreeSpins with
        /// Count 0 gives false, so that response can only be a free-spin end or a regular spin.
        /// </summary>
        public static bool HasFreeSpins(SpinResponse r) => r.FreeSpins != null && r.FreeSpins.Count > 0;
        /// <summary>
        /// A start needs free spins now plus one of three things: the response's own IsBegin flag,
        /// no previous response at all, or a previous response without free spins. For example, a
        /// regular previous response and a current one with 5 free spins and IsBegin false gives
        /// true; a previous response with 5 and a current one with 4 and IsBegin false gives false.
        /// </summary>
        public static bool IsFreeSpinsBegin(SpinResponse r, SpinResponse previous) =>
            HasFreeSpins(r) && (r.FreeSpins.IsBegin || previous == null || !HasFreeSpins(previous));
        /// <summary>
        /// An end is a response with no free spins left but a positive TotalFreeSpins, for example
        /// an empty FreeSpins with TotalFreeSpins 10. A plain spin with TotalFreeSpins 0 is not an
        /// end.
        /// </summary>
        public static bool IsFreeSpinsEnd(SpinResponse r) => !HasFreeSpins(r) && r.TotalFreeSpins > 0;
        /// <summary>
        /// Regular means none of the other outcomes and no re-spins. A response with ReSpinCount 1
        /// and nothing else set is therefore not regular, and no test here that requires IsRegular
        /// takes it.
        /// </summary>
        public static bool IsRegular(SpinResponse r) => !IsScatter(r) && !IsBonus(r) && !HasFreeSpins(r) && !IsFreeSpinsEnd(r) && r.ReSpinCount == 0;
    }

    /// <summary>Spin requested from idle.</summary>
    public class IdleToMakeRequest : EventTransition<SpinEvent>
    {
        /// <summary>
        /// Tests only that the event is a SpinEvent; no response is read.
        /// </summary>
        public IdleToMakeRequest(AbstractState targetState) : base(targetState) { }
    }

    /// <summary>Next free spin requested.</summary>
    public class FreeSpinToMakeRequest : EventTransition<SpinEvent>
    {
        /// <summary>
        /// Like IdleToMakeRequest, it tests only the event type, so the SpinEvent a repost
        /// transition sends to the root and one the player sends are taken alike.
        /// </summary>
        public FreeSpinToMakeRequest(AbstractState targetState) : base(targetState) { }
    }

    /// <summary>The reels stop at once when the player asks.</summary>
    public class ImmediatelyStopToStop<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public ImmediatelyStopToStop(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Takes every response its base accepts, whatever the outcome.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;
    }

    public class MakeRequestToStopRegularSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public MakeRequestToStopRegularSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Regular responses only. A scatter, bonus, free-spin, free-spin-end or re-spin response
        /// fails here.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsRegular(re.Response);
    }

    public class MakeRequestToStopFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public MakeRequestToStopFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Takes both a spin that keeps free spins and the spin that ends them, for example
        /// FreeSpins empty with TotalFreeSpins 8, but never a scatter.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            !SpinOutcome.IsScatter(re.Response) && (SpinOutcome.HasFreeSpins(re.Response) || SpinOutcome.IsFreeSpinsEnd(re.Response));
    }

    public class MakeRequestToStopBeginFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public MakeRequestToStopBeginFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// The start is judged against the holder's PreviousResponse, so the same response can pass
        /// or fail depending on what came before it.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            !SpinOutcome.IsScatter(re.Response) && SpinOutcome.IsFreeSpinsBegin(re.Response, PreviousResponse);
    }

    public class MakeRequestToStopScatter<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public MakeRequestToStopScatter(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsScatter(re.Response);
    }

    public class MakeRequestToStopBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public MakeRequestToStopBonus(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsBonus(re.Response);
    }

    /// <summary>
    /// The previous-response check is a lifted comparison. With no previous response,
    /// PreviousResponse?.ReSpinCount is null and null &gt; 0 is false, so the test can pass. With a
    /// previous ReSpinCount of 2, it fails.
    /// </summary>
    public class StopToRegularSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public StopToRegularSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        // not the spin that ends re-spins (the re-spins' end takes it)
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsRegular(re.Response) && !(PreviousResponse?.ReSpinCount > 0);
    }

    // The free spins go on by themselves: a transition into FreeSpin posts the next spin as its target is entered (the
    // target takes it once its enter action is done); BeginFreeSpins goes on to FreeSpin once its own (a start popup's wait) is.
    public class StopToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public StopToFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Overrides the base repost: a new SpinEvent goes to the root of the source state instead
        /// of the response being sent to the target again. SourceState, the source cast to
        /// BaseState, must therefore not be null.
        /// </summary>
        protected override void RepostEvent() => SourceState.Root.SendEvent(new SpinEvent());
        /// <summary>
        /// For example, a previous response with 3 free spins and a current one with 2, IsBegin
        /// false and no scatter or bonus: this fires. Set IsBegin and the start test holds, so this
        /// test fails and StopToBeginFreeSpin's test passes instead.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            SpinOutcome.HasFreeSpins(re.Response) && !SpinOutcome.IsScatter(re.Response) && !SpinOutcome.IsBonus(re.Response)
            && !SpinOutcome.IsFreeSpinsBegin(re.Response, PreviousResponse);
    }

    public class StopToBeginFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public StopToBeginFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            !SpinOutcome.IsScatter(re.Response) && SpinOutcome.IsFreeSpinsBegin(re.Response, PreviousResponse);
    }

    /// <summary>The last free spin stopped; an extra condition, when given, must hold too.</summary>
    public class StopToEndFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        private readonly ICondition<TResponse, TResponse> _condition;

        public StopToEndFreeSpin(AbstractState t, ResponseHolder<TResponse> h, ICondition<TResponse, TResponse> condition = null) : base(t, h)
        {
            _condition = condition;
        }

        /// <summary>
        /// For example, FreeSpins empty, TotalFreeSpins 10, no scatter or bonus and no condition
        /// given: this fires. A condition, when given, sees both the response and the one before
        /// it.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            SpinOutcome.IsFreeSpinsEnd(re.Response) && !SpinOutcome.IsScatter(re.Response) && !SpinOutcome.IsBonus(re.Response)
            && (_condition == null || _condition.IsSatisfied(re.Response, PreviousResponse));
    }

    public class StopToScatter<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public StopToScatter(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Takes a scatter response whatever else it carries, free spins or bonus included.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsScatter(re.Response);
    }

    public class StopToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public StopToBonus(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Same test as StopToFeature; the two differ only in the target state they are given.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsBonus(re.Response);
    }

    public class RegularSpinToIdle<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public RegularSpinToIdle(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Takes every response its base accepts, so leaving this state never depends on the
        /// outcome.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => true;
    }

    public class EndFreeSpinToIdle<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public EndFreeSpinToIdle(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// For example, FreeSpins null with ReSpinCount 0 fires, while no free spins with
        /// ReSpinCount 1 fails.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => !SpinOutcome.HasFreeSpins(re.Response) && re.Response.ReSpinCount == 0;
    }

    public class BeginFreeSpinToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BeginFreeSpinToFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override void RepostEvent() => SourceState.Root.SendEvent(new SpinEvent());
        /// <summary>
        /// Only the presence of free spins is checked, not whether they start.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.HasFreeSpins(re.Response);
    }

    public class ScatterToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public ScatterToFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override void RepostEvent() => SourceState.Root.SendEvent(new SpinEvent());
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.HasFreeSpins(re.Response);
    }

    public class ScatterToRegularSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public ScatterToRegularSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Any response without free spins or a bonus passes, a scatter included.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => !SpinOutcome.HasFreeSpins(re.Response) && !SpinOutcome.IsBonus(re.Response);
    }

    public class ScatterToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public ScatterToBonus(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsBonus(re.Response);
    }

    public class BonusToRegularSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// The previous-response check reads a missing previous response as no re-spins: the lifted
        /// comparison is false, so the test can pass.
        /// </summary>
        public BonusToRegularSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        // nor a bonus of the re-spins or of the spin that ends them (the re-spins' transitions from Bonus take it)
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => !SpinOutcome.HasFreeSpins(re.Response) && !SpinOutcome.IsFreeSpinsEnd(re.Response) && !SpinOutcome.IsScatter(re.Response)
            && re.Response.ReSpinCount == 0 && !(PreviousResponse?.ReSpinCount > 0);
    }

    public class BonusToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override void RepostEvent() => SourceState.Root.SendEvent(new SpinEvent());
        /// <summary>
        /// Together with BonusToBeginFreeSpin, any response with free spins passes exactly one of
        /// the two, since a start always has free spins. For example, a previous response with none
        /// and a current one with 4 goes to BonusToBeginFreeSpin.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.HasFreeSpins(re.Response) && !SpinOutcome.IsFreeSpinsBegin(re.Response, PreviousResponse);
    }

    public class BonusToBeginFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToBeginFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsFreeSpinsBegin(re.Response, PreviousResponse);
    }

    public class BonusToEndFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToEndFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsFreeSpinsEnd(re.Response);
    }

    public class BonusToScatter<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToScatter(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsScatter(re.Response);
    }

    /// <summary>The game starts (or recovers) from the start response.</summary>
    public class InitToIdle<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToIdle(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// A null response, with nothing to resume, goes to idle. The null check must come first
        /// because IsRegular reads the response.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response == null || SpinOutcome.IsRegular(re.Response);
    }

    public class InitToFreeSpinRecovery<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToFreeSpinRecovery(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// The null check comes first; a response with free spins passes whether or not they start.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response != null && SpinOutcome.HasFreeSpins(re.Response) && !SpinOutcome.IsScatter(re.Response);
    }

    public class InitToBonusRecovery<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToBonusRecovery(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response != null && SpinOutcome.IsBonus(re.Response);
    }

    public class InitToScatter<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToScatter(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response != null && SpinOutcome.IsScatter(re.Response);
    }

    public class BonusRecoveryToInit<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusRecoveryToInit(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// There is no null check, so the response must be set. With BonusRecoveryToBonus testing
        /// the same flag, every non-null response passes exactly one of the two.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => !SpinOutcome.IsBonus(re.Response);
    }

    /// <summary>A free spin ended the free spins from the scatter game.</summary>
    public class ScatterToEndFreespin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public ScatterToEndFreespin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Takes the end response even if it is also a scatter or a bonus.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsFreeSpinsEnd(re.Response);
    }

    /// <summary>The player asked the reels to stop at once.</summary>
    public class StopToImmediatelyStop<TResponse> : EventTransition<StopEvent> where TResponse : SpinResponse
    {
        /// <summary>
        /// Fires on any StopEvent without looking at a response.
        /// </summary>
        public StopToImmediatelyStop(AbstractState t, ResponseHolder<TResponse> h) : base(t) { }
    }

    public class InitToBeginFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToBeginFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// If the holder has no previous response, any non-null, non-scatter response with free
        /// spins passes, since IsFreeSpinsBegin counts a null previous response as a start.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            re.Response != null && !SpinOutcome.IsScatter(re.Response) && SpinOutcome.IsFreeSpinsBegin(re.Response, PreviousResponse);
    }

    public class BonusRecoveryToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusRecoveryToBonus(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsBonus(re.Response);
    }

    public class FreeSpinRecoveryToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public FreeSpinRecoveryToFreeSpin(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Like the other ...ToFreeSpin classes, it sends a new SpinEvent to the root once the
        /// target is entered.
        /// </summary>
        protected override void RepostEvent() => SourceState.Root.SendEvent(new SpinEvent());
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.HasFreeSpins(re.Response);
    }

    /// <summary>The spin triggered a slot's own feature (a feature message or a bonus game).</summary>
    public class StopToFeature<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public StopToFeature(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// Same test as StopToBonus, and as InitToFeature without its null check.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => SpinOutcome.IsBonus(re.Response);
    }

    public class InitToFeature<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToFeature(AbstractState t, ResponseHolder<TResponse> h) : base(t, h) { }
        /// <summary>
        /// The null check comes first, then the same bonus test as StopToFeature.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response != null && SpinOutcome.IsBonus(re.Response);
    }
}
