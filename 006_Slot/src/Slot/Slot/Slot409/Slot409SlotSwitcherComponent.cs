/*
 * Switches the multi-mode slot switcher to a fixed mode id each time the state machine's
 * init-to-idle transition fires. Subscribe and Unsubscribe wrap the base hooks and attach or
 * detach the Switch handler, so they are meant to be called in matching pairs.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot409
{
    /// <summary>
    /// Slot409 SlotSwitch component
    /// </summary>
    public class Slot409SlotSwitcherComponent : MultiModeSwitcherInitComponent
    {
        private readonly int _bgModeId;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        /// <inheritdoc />
        public Slot409SlotSwitcherComponent(int bgModeId, MultiModeSlotSwitcherBase switcher,
            IGameStateMachine<SpinResponse> gameStateMachine) : base(switcher)
        {
            _bgModeId = bgModeId;
            _gameStateMachine = gameStateMachine;
        }

        /// <inheritdoc />
        public override void Subscribe()
        {
            base.Subscribe();
            // This is added after base.Subscribe. Because C# events are multicast, calling
            // Subscribe twice without Unsubscribe would attach Switch twice and switch twice per
            // trigger.
            _gameStateMachine.GetInitToIdle().Triggered += Switch;
        }

        /// <inheritdoc />
        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _gameStateMachine.GetInitToIdle().Triggered -= Switch;
        }

        private void Switch(Monosyne.Events.Event e)
        {
            Switcher.Switch(_bgModeId);
        }
    }
}
