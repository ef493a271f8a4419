/*
 * Refreshes slot 275's jackpot panel on three triggers: entry into the state machine's InitGame
 * state, entry into its Stop state, and a BetChanged message from the event aggregator. Subscribe
 * attaches all three, and Unsubscribe detaches them in the reverse order before calling the base.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    /// <summary>
    /// Keeps slot 275's jackpot panel up to date: at the game's start, after each spin and when the bet changes.
    /// </summary>
    public class Slot275JackpotComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly ISlot275JackpotPanelController _panelController;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IEventAggregator _eventAggregator;

        public Slot275JackpotComponent(ISlot275JackpotPanelController panelController, IGameStateMachine<SpinResponse> stm,
            IEventAggregator eventAggregator)
        {
            _panelController = panelController;
            _stm = stm;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.InitGame.ParamedEntered += OnUpdate;
            _stm.Stop.ParamedEntered += OnUpdate;
            // Registering this object is what routes BetChanged messages to Handle, through the
            // IListener<BetChanged> interface.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            _stm.InitGame.ParamedEntered -= OnUpdate;
            _stm.Stop.ParamedEntered -= OnUpdate;
            base.Unsubscribe();
        }

        public void Handle(BetChanged message)
        {
            _panelController.Update();
        }

        /// <summary>
        /// The current and previous responses passed by the state are not used, because the panel's
        /// Update takes no arguments.
        /// </summary>
        private void OnUpdate(SpinResponse current, SpinResponse previous)
        {
            _panelController.Update();
        }
    }
}
