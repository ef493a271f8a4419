/*
 * Exposes two named animations of one particles node, filling_show and hide, as interval actions
 * for the caller to run; the caller supplies the node.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286ParticlesAnimationProvider
    {
        private readonly AbstractNode _node;

        public Slot286ParticlesAnimationProvider(AbstractNode node)
        {
            _node = node;
        }

        public AbstractIntervalAction GetFillingAction()
        {
            return _node.GetAnimation("filling_show");
        }

        public AbstractIntervalAction GetHideAction()
        {
            return _node.GetAnimation("hide");
        }
    }
}
