/*
 * When no value text node is given, the feature bet indicator shows only a state on its node; when
 * one is given, it defers to the base indicator's update.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot249.FeatureBet
{
    /// <summary>
    /// The feature bet indicator of Slot221, whose value text may be missing (then only its state is shown).
    /// </summary>
    internal class Slot249FeatureBetIndicator : Slot221FeatureBetIndicator
    {
        public Slot249FeatureBetIndicator(AbstractNode indicatorNode, AbstractButtonNode buttonNode, AbstractTextRendererNode indicatorText = null)
            : base(indicatorNode, buttonNode, indicatorText)
        {
            // Keeps its own reference to the optional text node, which decides which update path
            // is taken.
            _indicatorTextNode = indicatorText;
        }

        private readonly AbstractTextRendererNode _indicatorTextNode;

        public override void UpdateView(int featureBetId, long featureBetValue)
        {
            if (_indicatorTextNode != null)
            {
                base.UpdateView(featureBetId, featureBetValue);
                return;
            }

            // The state name is the feature bet id plus one, with _dis appended while inactive;
            // for example, id 1 when inactive posts 2_dis.
            _sceneObject.PostStateMachineEvent((featureBetId + 1).ToString() + (_isActive ? string.Empty : "_dis"));
        }
    }
}
