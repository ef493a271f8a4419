using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.FreeSpins;
using TelmeRia.Slot.Slot.Slot253.Respin;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot287.FreeSpins
{
    /// <summary>
    /// The free spins counter panel of slot 287 and the slots built on it (the scene's "freespin_panel" with its
    /// "freespin_count"): shown with the count when free spins start or are recovered, updated when the count
    /// changes, hidden when they end.
    /// </summary>
    public class Slot287FreeSpinsPanelComponent : ListenerSlotComponent,
        IListener<Started>, IListener<UpdateCount>, IListener<Recovery>, IListener<Ended>
    {
        private readonly IRespinPanelController _panel;

        public Slot287FreeSpinsPanelComponent(ISlotSceneProvider slotSceneProvider)
        {
            _panel = new Slot253FreeSpinsPanelController(slotSceneProvider);
        }

        public void Handle(Started message)
        {
            _panel.UpdateCounter(message.Count);
            _panel.Show();
        }

        public void Handle(UpdateCount message)
        {
            _panel.UpdateCounter(message.Count);
        }

        public void Handle(Recovery message)
        {
            _panel.UpdateCounter(message.Count);
            _panel.Show();
        }

        public void Handle(Ended message)
        {
            _panel.Hide();
        }
    }
}
