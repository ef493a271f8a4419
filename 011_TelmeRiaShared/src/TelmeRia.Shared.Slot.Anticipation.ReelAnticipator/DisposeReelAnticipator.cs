/*
 * Wraps a scene-node anticipator, forwarding start, and on end ends it and then detaches it from
 * the given parent container.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Anticipation.ReelAnticipator
{
    public class DisposeReelAnticipator<TAnticipator> : IReelAnticipator 
        where TAnticipator: AbstractNode, IReelAnticipator
    {
        private readonly ContainerNode _parent;
        private readonly TAnticipator _anticipator;

        public DisposeReelAnticipator(ContainerNode parent, TAnticipator anticipator)
        {
            _parent = parent;
            _anticipator = anticipator;
        }

        public void StartAnticipation()
        {
            _anticipator.StartAnticipation();
        }

        public void EndAnticipation()
        {
            // The inner anticipator ends before RemoveChild, so its own end logic runs while it is
            // still attached to the parent.
            _anticipator.EndAnticipation();
            _parent.RemoveChild(_anticipator);
        }
    }
}
