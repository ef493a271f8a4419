using TelmeRia.Shared.Slot.Components.LockItLink.Events;

namespace TelmeRia.Slot.Slot.Slot190
{
    public partial class Slot190RespinCounterPanelComponent
    {
        // The lock-it-link feature shows the re-spin counter while it runs.
        public void Handle(LockItLinkEvents.Start message)
        {
            Show(message.RespinCount);
        }

        public void Handle(LockItLinkEvents.End message)
        {
            Hide();
        }
    }
}
