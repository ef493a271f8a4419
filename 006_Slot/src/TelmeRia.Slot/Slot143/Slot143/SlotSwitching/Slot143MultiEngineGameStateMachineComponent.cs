/*
 * Holds back the start of the game state machine until the switching helper reports the slot
 * ready, so the machine never starts mid-flip. The SlotStarted subscription is added on Load and
 * removed on Unsubscribe.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot143.SlotSwitching
{
    internal class Slot143MultiEngineGameStateMachineComponent : MultiEngineGameStateMachineComponent
    {
        private readonly Slot143SwitchingHelper _switchingHelper;

        public Slot143MultiEngineGameStateMachineComponent(
            IGameStateMachine<SpinResponse> gameStateMachine,
            Slot143SwitchingHelper switchingHelper,
            int animEngineIndex = -1) : base(gameStateMachine, animEngineIndex)
        {
            _switchingHelper = switchingHelper;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _graphicsSlotGame.SlotStarted += SlotStarted;
        }

        public override void Unsubscribe()
        {
            _graphicsSlotGame.SlotStarted -= SlotStarted;
            base.Unsubscribe();
        }

        /// <summary>
        /// Because this is async void, the caller returns straight away, and the base start runs
        /// only once switching completes.
        /// </summary>
        protected override async void StartStateMachine()
        {
            await _switchingHelper.SlotSwitching();
            base.StartStateMachine();
        }

        protected void SlotStarted()
        {
            
        }
    }
}
