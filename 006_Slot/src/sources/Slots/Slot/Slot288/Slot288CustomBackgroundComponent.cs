/*
 * Switches the game background when the game state machine moves between states. It reuses the
 * background ids and the ChangeBackground and ShowRegularBackground handlers of the Slot245 base
 * class. It adds the "BeginFreeSpins" state, which it looks up by name in the constructor, to the
 * states that trigger a change. Unsubscribe detaches exactly what Subscribe attaches, including
 * the event-aggregator listener.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.Slot245;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot288
{
    public class Slot288CustomBackgroundComponent
        : Slot245CustomBackgroundComponent
    {
        /// <summary>
        /// Cached so that Subscribe and Unsubscribe add and remove the handler on the same state
        /// instance.
        /// </summary>
        private readonly IResponseState<SpinResponse> _beginFreeSpins;

        public Slot288CustomBackgroundComponent(IGameStateMachine stm,
            string backgroundId = "background",
            string regularBackground = "default",
            string freeSpinBackground = "fs",
            string respinBackground = "respin")
            : base(backgroundId,
                regularBackground,
                freeSpinBackground,
                respinBackground)
        {
            // Resolved from the stm argument, not from the GameStateMachine property that
            // Subscribe and Unsubscribe use for the other states.
            _beginFreeSpins = stm.GetState<ResponseState<SpinResponse>>("BeginFreeSpins");
        }

        public override void Subscribe()
        {
            GameStateMachine.InitGame.ParamedEntering += ChangeBackground;
            GameStateMachine.MakeRequest.ParamedEntering += ChangeBackground;
            GameStateMachine.EndOfFreeSpins.Exited += ShowRegularBackground;
            // End-of-respins backgrounds are only hooked when the machine implements the respins
            // interface; otherwise this handler is skipped.
            if (GameStateMachine is IRespinsStateMachine<SpinResponse> respinsStateMachine)
            {
                respinsStateMachine.EndOfRespins.ParamedEntered += ChangeBackground;
            }

            _beginFreeSpins.ParamedEntering += ChangeBackground;

            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            // The null guard covers only the GameStateMachine events; the cached BeginFreeSpins
            // state is detached whether or not the machine is set.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= ChangeBackground;
                GameStateMachine.MakeRequest.ParamedEntering -= ChangeBackground;
                GameStateMachine.EndOfFreeSpins.Exited -= ShowRegularBackground;
                if (GameStateMachine is IRespinsStateMachine<SpinResponse> respinsStateMachine)
                {
                    respinsStateMachine.EndOfRespins.ParamedEntered -= ChangeBackground;
                }
            }

            _beginFreeSpins.ParamedEntering -= ChangeBackground;

            MachineEnvironment.EventAggregator.RemoveListener(this);
        }
    }
}
