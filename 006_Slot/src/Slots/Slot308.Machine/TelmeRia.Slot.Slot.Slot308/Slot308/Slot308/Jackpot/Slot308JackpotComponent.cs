/*
 * Keeps the jackpot panel amounts in step with the bet. It hooks the state machine's init-game
 * entry and registers with the event aggregator for bet-changed, started, ended and recovery
 * messages. Each of these routes calls the manager's UpdateJackpotValues. Initialize fills the
 * manager's multiplier table before base initialization runs.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot308.Jackpot
{
    internal class Slot308JackpotComponent : SlotComponent,
        IListener<BetChanged>, IListener<Started>, IListener<Ended>, IListener<Recovery>
    {
        private readonly Slot308JackpotManager _manager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IGameStateMachine<SpinResponse> _stm;

        public Slot308JackpotComponent(IGameStateMachine<SpinResponse> stm, IEventAggregator eventAggregator,
            Slot308JackpotManager manager, IResponseProvider<SpinResponse> response)
        {
            _stm = stm;
            _manager = manager;
            _response = response;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.InitGame.ParamedEntered += OnGameStart;
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            // Unsubscribe undoes Subscribe in reverse order: the aggregator listener is removed
            // first and the base class is unsubscribed last.
            _eventAggregator.RemoveListener(this);
            _stm.InitGame.ParamedEntered -= OnGameStart;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            // UpdateJackpotValues and GetJackpotValue read the multiplier dictionary filled here,
            // so it has to be filled before any handler fires.
            _manager.InitializeJackpots();
            base.Initialize();
        }

        private void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            _manager.UpdateJackpotValues();
        }

        public void Handle(BetChanged message)
        {
            // While the current response holds any free spins, a bet change leaves the panel
            // amounts as they are. The other handlers refresh the amounts either way.
            if (_response.Current.FreeSpins.Count == 0)
            {
                _manager.UpdateJackpotValues();
            }
        }

        public void Handle(Started message)
        {
            _manager.UpdateJackpotValues();
        }

        public void Handle(Ended message)
        {
            _manager.UpdateJackpotValues();
        }

        public void Handle(Recovery message)
        {
            _manager.UpdateJackpotValues();
        }
    }
}
