/*
 * Adds the re-spin transitions of the generic state machine to the free spin animations. After the
 * base sets the free spin ones, Initialize looks up the generic machine through its adapter and
 * registers lazy start, stop and line animations for the first re-spin, each re-spin and the last.
 * It also gives four recovery transitions an empty animation. The begin, end and recovery states
 * resume the machine on entry. Re-spin lines go through BuildFreeSpinLineAction, so an override
 * there changes them too.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines.Animations
{
    /// <summary>
    /// The free spin animations of a slot that also has re-spins: the re-spins' transitions (begin, each re-spin, end,
    /// recovery) of the machine's generic state machine get the start, stop and win line animations.
    /// </summary>
    public class RespinFreeSpinAnimationComponent : FreeSpinAnimationComponent
    {
        /// <summary>The re-spins' config; the free spins' where the game config has none.</summary>
        protected ISpinConfig ReSpinConfig => MachineEnvironment.GameConfig.ReSpinConfig ?? MachineEnvironment.GameConfig.FreeSpinConfig;

        public override void Initialize()
        {
            // Sets the free spin transitions first; the re-spin ones are added on top.
            base.Initialize();

            // The machine is fetched through its adapter type.
            var stateMachine =
                MachineEnvironment.GetGameStateMachine<GenericGameStateMachineAdapter<SpinResponse>>().GenericStateMachine;

            // The stop that begins re-spins still belongs to a free spin, so it uses the free spin
            // config (see below).
            stateMachine.GetMakeRequestToStopBeginRespins().SetLazyAnimation(MakeRequestToStopBeginRespinsAnimation);
            stateMachine.GetStopToBeginRespins().SetLazyAnimation(StopToBeginRespinsAnimation);
            stateMachine.GetMakeRequestToStopRespins().SetLazyAnimation(MakeRequestToStopRespinsAnimation);
            stateMachine.GetStopToRespins().SetLazyAnimation(StopToRespinsAnimation);
            // This transition gets no response, so the Stop state's current response is read when
            // the animation is built.
            stateMachine.GetRespinsToMakeRequest().SetLazyAnimation(() => RespinsToMakeRequestAnimation(stateMachine.GetStop().CurrentResponse));
            // The last re-spin stops like any other re-spin.
            stateMachine.GetMakeRequestToEndRespins().SetLazyAnimation(MakeRequestToStopRespinsAnimation);
            stateMachine.GetStopToEndRespins().SetLazyAnimation(StopToEndRespinsAnimation);
            // All four recovery paths share the empty animation.
            stateMachine.GetInitToRespinsRecovery().SetLazyAnimation(RespinsRecoveryAnimation);
            stateMachine.GetFreeSpinRecoveryToRespinsRecovery().SetLazyAnimation(RespinsRecoveryAnimation);
            stateMachine.GetEndFreeSpinToRespinRecovery().SetLazyAnimation(RespinsRecoveryAnimation);
            stateMachine.GetBeginFreeSpinToRespinRecovery().SetLazyAnimation(RespinsRecoveryAnimation);

            // Entering these states resumes the machine at once; each action is built here, once.
            stateMachine.GetBeginReSpins().StateEnterAction = new FuncIntervalAction(stateMachine.Resume, true);
            stateMachine.GetEndOfReSpins().StateEnterAction = new FuncIntervalAction(stateMachine.Resume, true);
            stateMachine.GetReSpinsRecovery().StateEnterAction = new FuncIntervalAction(stateMachine.Resume, true);
        }

        protected virtual AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            // Zero length, so recovery moves on without an animation.
            return new EmptyIntervalAction(0.0f);
        }

        protected virtual AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current)
        {
            // The response is not used here; an override can use it.
            return CreateStartSpinAnimation(ReSpinConfig);
        }

        protected virtual AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
        {
            // Uses the free spin config and sound, unlike the later re-spin stops.
            return CreateSlotStopAction(current, MachineEnvironment.GameConfig.FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel);
        }

        protected virtual AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            // The lines of the spin that begins re-spins use the free spin config.
            return BuildReSpinLineAction(current, MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        protected virtual AbstractIntervalAction MakeRequestToStopRespinsAnimation(SpinResponse current)
        {
            // Later re-spins use ReSpinConfig, which falls back to the free spin config.
            return CreateSlotStopAction(current, ReSpinConfig, MachineEnvironment.FreeSpinSoundModel);
        }

        protected virtual AbstractIntervalAction StopToRespinsAnimation(SpinResponse current)
        {
            return BuildReSpinLineAction(current, ReSpinConfig);
        }

        protected virtual AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
        {
            // The last re-spin's lines use the same config as every other re-spin.
            return BuildReSpinLineAction(current, ReSpinConfig);
        }

        /// <summary>The win lines of a re-spin.</summary>
        protected virtual AbstractIntervalAction BuildReSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            // Reuses the free spin lines, so an override of BuildFreeSpinLineAction reaches
            // re-spins too.
            return BuildFreeSpinLineAction(response, spinConfig);
        }
    }
}
