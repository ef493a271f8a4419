/*
 * Listens for the re-spin End message and then removes every highlight frame through the given
 * controller, so the frames do not outlive the re-spin round.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.RespinEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight
{
    internal class Slot385HighlightFrameComponent : ListenerSlotComponent, IListener<End>
    {
        private readonly ISlot385HighlightFrameController _highlightFrameController;

        public Slot385HighlightFrameComponent(ISlot385HighlightFrameController highlightFrameController)
        {
            _highlightFrameController = highlightFrameController;
        }

        public void Handle(End message)
        {
            _highlightFrameController.RemoveAll();
        }
    }
}
