/*
 * Posts named state-machine events to the slot scene's "sound_feature" node, which is looked up
 * once, on the first call, and reused; if the node is not found, each call does nothing.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>The walking wilds' sounds: 214's feature sounds ("sound_feature" of the slot scene).</summary>
    public class Slot268WalkingWildSoundController
    {
        private readonly Lazy<AbstractNode> _soundObject;

        public Slot268WalkingWildSoundController(ISlotSceneProvider sceneProvider)
        {
            // The lookup is deferred until the first sound plays, and a null result is cached too,
            // so a node added to the scene later is never picked up.
            _soundObject = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("sound_feature"));
        }

        public void PlayFeatureStartSound() => _soundObject.Value?.PostStateMachineEvent("respin_start");

        public void PlayCollisionSound() => _soundObject.Value?.PostStateMachineEvent("collision");

        public void PlayMoveSound() => _soundObject.Value?.PostStateMachineEvent("move");
    }
}
