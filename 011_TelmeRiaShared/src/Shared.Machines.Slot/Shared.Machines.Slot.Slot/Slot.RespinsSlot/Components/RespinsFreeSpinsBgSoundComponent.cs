/*
 * Stops and restarts the free-spin background sound around respins by hooking respin events of the
 * game state machine on top of the base sound handling. A respin request stops the sound. The
 * sound starts again when respins end into free spins, or when the end-of-respins state is exited
 * while auto spins are on. Subscribe and Unsubscribe add and remove the same three handlers after
 * the base ones, so they should be called in pairs to avoid attaching a handler twice.
 */
namespace TelmeRia.Slot.RespinsSlot
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.SlotCommon;

    public class RespinsFreeSpinsBgSoundComponent : AlternativeCustomFreeSpinsBgSoundComponent
    {
        protected readonly IGameStateMachine<SpinResponse> StateMachine;

        public RespinsFreeSpinsBgSoundComponent(IGameStateMachine<SpinResponse> stateMachine, SlotStateListenerComponent stateListener, string playSoundState, string stopSoundState, string[] freeSpinSoundNames) : 
            base(stateListener, playSoundState, stopSoundState, freeSpinSoundNames)
        {
            StateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            StateMachine.GetRespinsToMakeRequest().Triggered += RespinsToMakeRequestOnTriggered;
            StateMachine.GetEndReSpinsToFreeSpin().Triggered += EndRespinsToFreeSpinOnTriggered;
            // This hooks the exit of the end-of-respins state rather than a transition trigger,
            // which is why its handler takes no event argument.
            StateMachine.GetEndOfReSpins().Exited += EndRespinsToIdleOnTriggered;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();

            StateMachine.GetRespinsToMakeRequest().Triggered -= RespinsToMakeRequestOnTriggered;
            StateMachine.GetEndReSpinsToFreeSpin().Triggered -= EndRespinsToFreeSpinOnTriggered;
            StateMachine.GetEndOfReSpins().Exited -= EndRespinsToIdleOnTriggered;
        }

        private void EndRespinsToIdleOnTriggered()
        {
            // Outside auto spins the sound is not restarted here, so it stays stopped after the
            // respins.
            if (IsAutoSpins)
            {
                StartFreeSpinsSound();
            }
        }

        private void EndRespinsToFreeSpinOnTriggered(Monosyne.Events.Event @event)
        {
            StartFreeSpinsSound();
        }

        private void RespinsToMakeRequestOnTriggered(Monosyne.Events.Event @event)
        {
            StopFreeSpinsBgSound();
        }
    }
}
