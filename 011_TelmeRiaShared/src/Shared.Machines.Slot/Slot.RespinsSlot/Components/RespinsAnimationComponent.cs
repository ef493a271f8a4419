/*
 * Wires the respin animations into the respins state machine. Load stores the context,
 * GetStateMachineInternal caches the typed machine, and Initialize builds the default builder and
 * hands it to SetAnimation. Load and the machine lookup must therefore both have run before
 * Initialize. SetAnimation registers lazy animations, which are built from the step's response
 * when the transition runs, and reuses existing transition actions for the bonus and end-to-idle
 * paths.
 */
namespace TelmeRia.Slot.RespinsSlot
{
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.RespinsSlot;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.SlotCommon;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    internal class RespinsAnimationComponent : SlotComponent
    {
        protected LoadContext LoadContext;
        protected IRespinsStateMachine<SpinResponse> _stateMachine;

        public override void Load(LoadContext context)
        {
            LoadContext = context;
        }

        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
        {
            // Caches the respins-typed machine in the field as a side effect; SetAnimation reads
            // that field, so it needs this to have run first.
            return _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        public override void Initialize()
        {
            var animationBuilder = new DefaultRespinsAnimationBuilder(LoadContext.GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>(), new RespinsAnimationContext(LoadContext));

            SetAnimation(animationBuilder);
        }

        /// <summary>
        /// Protected so that a derived component can pass in its own builder.
        /// </summary>
        protected void SetAnimation(IRespinsAnimationBuilder builder)
        {
            _stateMachine.MakeRequestToStopBeginRespins.SetLazyAnimation(builder.MakeRequestToStopBeginRespinsAnimation);
            _stateMachine.StopToBeginRespins.SetLazyAnimation(builder.StopToBeginRespinsAnimation);
            _stateMachine.MakeRequestToStopRespins.SetLazyAnimation(builder.MakeRequestToStopRespinsAnimation);
            _stateMachine.StopToRespins.SetLazyAnimation(builder.StopToRespinsAnimation);
            // This step's lazy animation takes no response, so the lambda reads the Stop state's
            // current response at the moment the animation is built.
            _stateMachine.RespinsToMakeRequest.SetLazyAnimation(() => builder.RespinsToMakeRequestAnimation(_stateMachine.Stop.CurrentResponse));
            // The end-of-respins request reuses the regular respin stop animation.
            _stateMachine.MakeRequestToEndRespins.SetLazyAnimation(builder.MakeRequestToStopRespinsAnimation);
            _stateMachine.StopToEndRespins.SetLazyAnimation(builder.StopToEndRespinsAnimation);
            // All four recovery entries share the builder's recovery animation.
            _stateMachine.InitToRespinsRecovery.SetLazyAnimation(builder.RespinsRecoveryAnimation);
            _stateMachine.FreeSpinRecoveryToRespinsRecovery.SetLazyAnimation(builder.RespinsRecoveryAnimation);
            _stateMachine.EndFreeSpinToRespinRecovery.SetLazyAnimation(builder.RespinsRecoveryAnimation);
            _stateMachine.BeginFreeSpinToRespinRecovery.SetLazyAnimation(builder.RespinsRecoveryAnimation);
            // Copies whatever action object is assigned at this moment; a later reassignment of
            // RegularSpinToIdle does not carry over, and the auto spin listener copies it again
            // when it rebuilds its animations.
            _stateMachine.EndRespinsToIdle.TransitionAction = _stateMachine.RegularSpinToIdle.TransitionAction;

            // Each of these three states resumes the machine as its enter action.
            _stateMachine.BeginRespins.StateEnterAction = new FuncIntervalAction(_stateMachine.Resume, true);
            _stateMachine.EndOfRespins.StateEnterAction = new FuncIntervalAction(_stateMachine.Resume, true);
            _stateMachine.RespinsRecovery.StateEnterAction = new FuncIntervalAction(_stateMachine.Resume, true);

            // The bonus paths reuse the transition actions of the matching stop transitions,
            // copied after the lazy animations above were registered on them.
            _stateMachine.BonusToBeginRespins.TransitionAction = _stateMachine.StopToBeginRespins.TransitionAction;
            _stateMachine.BonusToRespins.TransitionAction = _stateMachine.StopToRespins.TransitionAction;
            _stateMachine.BonusToEndRespins.TransitionAction = _stateMachine.StopToEndRespins.TransitionAction;
        }
    }
}
