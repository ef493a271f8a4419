/*
 * Hooks the re-spin transitions of the game state machine to the multi-engine free spin
 * animations. Going into a re-spin reuses the per-engine spin start. Each request-to-stop reuses
 * the per-engine stop action, and each stop that follows shows the free spin win lines. The begin,
 * end and recovery states resume the state machine as soon as they are entered, and the recovery
 * transitions get an empty animation. Every hook is virtual, so a slot can replace any single
 * transition.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.MultiEngine.Actions.Lines
{
    /// <summary>
    /// The free spin animations of a slot of several reel engines that also has re-spins: the re-spins' transitions
    /// (begin, each re-spin, end, recovery) get the free spin start, stop and win line animations of all engines.
    /// </summary>
    public class MultiEngineRespinFreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        /// <summary>
        /// This is the state machine whose transitions Initialize fills. Its stop state also gives
        /// the current response.
        /// </summary>
        protected readonly IGameStateMachine<SpinResponse> _stateMachine;

        public MultiEngineRespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine)
        {
            _stateMachine = stateMachine;
        }

        protected SpinResponse CurrentResponse => _stateMachine.GetStop().CurrentResponse;

        // the re-spins' spin config: the game config's own, or its free spins' (as RespinFreeSpinAnimationComponent)
        protected ISpinConfig ReSpinConfig => MachineEnvironment.GameConfig.ReSpinConfig ?? MachineEnvironment.GameConfig.FreeSpinConfig;

        public override void Initialize()
        {
            // The base fills the per-engine fields that the animations set below read when they
            // run.
            base.Initialize();

            _stateMachine.GetMakeRequestToStopBeginRespins().SetLazyAnimation(MakeRequestToStopBeginRespinsAnimation);
            _stateMachine.GetStopToBeginRespins().SetLazyAnimation(StopToBeginRespinsAnimation);
            _stateMachine.GetMakeRequestToStopRespins().SetLazyAnimation(MakeRequestToStopRespinsAnimation);
            _stateMachine.GetStopToRespins().SetLazyAnimation(StopToRespinsAnimation);
            // This transition's delegate does not take the response as the others do, so the
            // response held by the stop state is read when the animation is made.
            _stateMachine.GetRespinsToMakeRequest().SetLazyAnimation(() => RespinsToMakeRequestAnimation(CurrentResponse));
            // Ending the re-spins stops the reels with the same animation as a re-spin that goes
            // on.
            _stateMachine.GetMakeRequestToEndRespins().SetLazyAnimation(MakeRequestToStopRespinsAnimation);
            _stateMachine.GetStopToEndRespins().SetLazyAnimation(StopToEndRespinsAnimation);
            _stateMachine.GetInitToRespinsRecovery().SetLazyAnimation(RespinsRecoveryAnimation);
            _stateMachine.GetFreeSpinRecoveryToRespinsRecovery().SetLazyAnimation(RespinsRecoveryAnimation);
            _stateMachine.GetEndFreeSpinToRespinRecovery().SetLazyAnimation(RespinsRecoveryAnimation);
            _stateMachine.GetBeginFreeSpinToRespinRecovery().SetLazyAnimation(RespinsRecoveryAnimation);

            // The enter action of these three states only resumes the state machine.
            _stateMachine.GetBeginReSpins().StateEnterAction = new FuncIntervalAction(_stateMachine.Resume, true);
            _stateMachine.GetEndOfReSpins().StateEnterAction = new FuncIntervalAction(_stateMachine.Resume, true);
            _stateMachine.GetReSpinsRecovery().StateEnterAction = new FuncIntervalAction(_stateMachine.Resume, true);
        }

        protected virtual AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            // A zero-length action, so a recovery into re-spins shows nothing.
            return new EmptyIntervalAction(0.0f);
        }

        protected virtual AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current)
        {
            // The machine's free spin config is passed, but the base start action takes each
            // engine's own free spin config. The stop and line actions reached by the methods
            // below do the same.
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected virtual AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
        {
            return CreateSlotStopAction(current, MachineEnvironment.GameConfig.FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel);
        }

        protected virtual AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            return BuildReSpinLineAction(current, MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected virtual AbstractIntervalAction MakeRequestToStopRespinsAnimation(SpinResponse current)
        {
            return CreateSlotStopAction(current, MachineEnvironment.GameConfig.FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel);
        }

        protected virtual AbstractIntervalAction StopToRespinsAnimation(SpinResponse current)
        {
            return BuildReSpinLineAction(current, MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected virtual AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
        {
            return BuildReSpinLineAction(current, MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        /// <summary>The win lines of a re-spin, on every engine.</summary>
        protected virtual AbstractIntervalAction BuildReSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            // Re-spin win lines are the free spin ones: each engine's sub win lines with its own
            // free spin config.
            return BuildFreeSpinLineAction(response, spinConfig);
        }
    }
}
