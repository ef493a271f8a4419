using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot190
{
    // The lock-it-link's start and end transitions (not in the sources): Slot190EventSenderComponent takes a reference of each
    // event's awaiter for them (the slot switcher waits for it before it shows the re-spin reels, and the lock-it-link for it
    // before it pushes the stacks; the sender resumes the game on End's); here they end at once.
    internal class Slot190LockItLinkTransitionComponent : ListenerSlotComponent,
        IListener<LockItLinkEvents.Start>,
        IListener<LockItLinkEvents.End>
    {
        public void Handle(LockItLinkEvents.Start message) => message.Awaiter.Release();

        public void Handle(LockItLinkEvents.End message) => message.Awaiter.Release();
    }
}
