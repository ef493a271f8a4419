/*
 * Shows and updates the Slot315 free-spins counter panel from game events. On Initialize it reads
 * the start-game response and, if free spins remain, sets the counter to that count without
 * showing the panel. A Started message sets the counter from the current spin response and shows
 * the panel. Ended hides the panel, and Recovery sets the counter from the start-game response
 * before showing it.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using Monosyne.Events;
using Slots.Common;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.Panels
{
    internal class Slot315FreeSpinsPanelComponent : ListenerSlotComponent,
        IListener<Started>, IListener<Ended>, IListener<Recovery>
    {
        private readonly ISpinStopFooter _footer;
        private readonly IRespinPanelController _panel;
        private readonly IGameStateMachine<SpinResponse> _stm;
        protected readonly IResponseProvider<SpinResponse> _spinProvider;
        protected readonly IStartGameResponseProvider _startGameProvider;

        public Slot315FreeSpinsPanelComponent(IResponseProvider<SpinResponse> spinProvider,
            IStartGameResponseProvider startGameProvider,
            IGameStateMachine<SpinResponse> stm, IRespinPanelController panel, ISpinStopFooter footer)
        {
            _stm = stm;
            _panel = panel;
            _footer = footer;
            _spinProvider = spinProvider;
            _startGameProvider = startGameProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            int activeCount = _startGameProvider.Response.SpinResponse.FreeSpins.Count;

            // A count of 0 leaves the counter untouched. The panel is shown only by the Started
            // and Recovery handlers.
            if (activeCount > 0)
            {
                _panel.UpdateCounter(activeCount);
            }
        }

        private void OnSpin()
        {            
            int previous = _spinProvider.Previous?.FreeSpins.Count ?? 0;
            int current = _spinProvider.Current.FreeSpins.Count;

            if (previous > 0)
            {
                if (current >= previous)
                {
                    current = previous - 1;
                }

                if (current != previous)
                {
                    _panel.UpdateCounter(current);
                }
            }
            else
            {
                _panel.UpdateCounter(_spinProvider.Current.FreeSpins.Count);
            }
        }

        public void Handle(Started message)
        {
            // The counter is set before Show, so the panel appears with the current count.
            _panel.UpdateCounter(_spinProvider.Current.FreeSpins.Count);
            _panel.Show();
        }

        public void Handle(Ended message)
        {
            _panel.Hide();
        }

        public void Handle(Recovery message)
        {
            // Recovery reads the start-game response, not the spin response provider.
            _panel.UpdateCounter(_startGameProvider.Response.SpinResponse.FreeSpins.Count);
            _panel.Show();
        }

        private void OnScatterTriggered(Event message)
        {
            _panel.UpdateCounter(_spinProvider.Current.FreeSpins.Count);
        }

        private void OnFreeSpinEnded(Event message)
        {
            long freeSpinsAmount = (long)_spinProvider.Current.FreeSpinsAmount;
            _footer.SetWin(freeSpinsAmount, freeSpinsAmount);
        }
    }
}
