using Slots.Common;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot268.Jackpot;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin
{
    /// <summary>The jackpots keep their progress through the free spins: it is shown as they start, come back and end.</summary>
    public class Slot268FreeSpinJackpotPanelComponent : ListenerSlotComponent, IListener<Started>, IListener<Recovery>, IListener<Ended>
    {
        private readonly Slot268JackpotsStateController _stateController;

        public Slot268FreeSpinJackpotPanelComponent(Slot268JackpotsStateController stateController)
        {
            _stateController = stateController;
        }

        public void Handle(Started message) => _stateController.Update();

        public void Handle(Recovery message) => _stateController.Update();

        public void Handle(Ended message) => _stateController.Update();
    }
}
