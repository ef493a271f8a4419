/*
 * Keeps slot 253's free-spins counter panel in step with spin responses and closes the panel when
 * free spins end. Initialize must run before any handler, because it creates the panel controller
 * they all use. It also restores the counter from the start-game response when a saved session
 * still has free spins. The controller reuses the respin panel logic against the free-spin panel
 * and counter nodes.
 */
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot253.Respin;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot253.FreeSpins
{
    internal class Slot253FreeSpinsPanelComponent : ListenerSlotComponent, IListener<TelmeRia.Core.EventArgs.FreeSpins.End>
    {
        private readonly Slots.Common.IEventPublisher _publisher;
        private readonly TelmeRia.Slot.Scene.ISlotSceneProvider _slotSceneProvider;
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> _stm;
        protected readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> _responseProvider;
        protected readonly TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.IStartGameResponseProvider _startGameProvider;

        protected Slot253RespinPanelController _panel;
        private int FreeSpinsCount => _responseProvider.Current.FreeSpins.Count;

        public Slot253FreeSpinsPanelComponent(TelmeRia.Slot.Scene.ISlotSceneProvider slotSceneProvider, TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> stm, Slots.Common.IEventPublisher publisher,
               TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> responseProvider,
               TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.IStartGameResponseProvider startGameProvider)
        {
            _stm = stm;
            _publisher = publisher;
            _startGameProvider = startGameProvider;
            _responseProvider = responseProvider;
            _slotSceneProvider = slotSceneProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            _panel = new Slot253FreeSpinsPanelController(_slotSceneProvider);

            var savedFreeSpinsCount = _startGameProvider.Response.SpinResponse.FreeSpins.Count;
            if (savedFreeSpinsCount > 0)
            {
                _panel.UpdateCounter(savedFreeSpinsCount);
            }
        }

        private void OnStop(TelmeRia.Core.ReelNetAPI.SpinResponse current, TelmeRia.Core.ReelNetAPI.SpinResponse previous)
        {
            // Acts only while free spins were already running. A rise in the count is shown as the
            // previous count minus one: previous 5 and current 8 shows 4, previous 5 and current 3
            // shows 3, and an unchanged count leaves the panel alone.
            var count = current.FreeSpins.Count;
            if (previous.FreeSpins.Count > 0)
            {
                if (count > previous.FreeSpins.Count)
                {
                    count = previous.FreeSpins.Count - 1;
                }
                if (count != previous.FreeSpins.Count)
                {
                    _panel.UpdateCounter(count);
                }
            }
        }

        private void OnTriggered(Monosyne.Events.Event message)
        {
            // Shows the count taken directly from the current response.
            _panel.UpdateCounter(FreeSpinsCount);
        }

        public void Handle(TelmeRia.Core.EventArgs.FreeSpins.End message)
        {
            _panel.Hide();
            // The total free-spins amount is sent to the balance once the run ends.
            _publisher.SendMessage(new UpdateUserBalance((long)_responseProvider.Current.FreeSpinsAmount, 0));
        }
    }

    internal class Slot253FreeSpinsPanelController : Slot253RespinPanelController
    {
        /// <summary>
        /// Only the scene node names differ from the respin panel.
        /// </summary>
        protected override string PanelName => "freespin_panel";

        protected override string CounterName => "freespin_count";

        public Slot253FreeSpinsPanelController(TelmeRia.Slot.Scene.ISlotSceneProvider provider) : base(provider) { }
    }
}
