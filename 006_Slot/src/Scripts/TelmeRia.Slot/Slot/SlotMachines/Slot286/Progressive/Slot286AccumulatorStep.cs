/*
 * Finds the child node with id step_{stepIndex} once, at construction, and posts the awarded event
 * to its state machine on request.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286AccumulatorStep
    {
        private readonly AbstractNode _stepScene;

        public Slot286AccumulatorStep(AbstractNode scene, int stepIndex)
        {
            _stepScene = scene.FindById($"step_{stepIndex}");
        }

        public void Awarded()
        {
            _stepScene.PostStateMachineEvent("awarded");
        }
    }
}
