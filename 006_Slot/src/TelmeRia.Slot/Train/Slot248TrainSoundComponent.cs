/*
 * Finds the scene node with id "train_sound" when the component is initialized, then starts and
 * stops the train's sound by posting "play" and "stop" events to that node's state machine.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot
{
    /// <summary>The sound of slot 248's rolling train: its sound node ("train_sound") played and stopped.</summary>
    public class Slot248TrainSoundComponent : SlotComponent, ITrainSound
    {
        protected readonly ISlotSceneProvider _sceneProvider;
        private AbstractNode _trainSound;

        public Slot248TrainSoundComponent(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Start and StopAsync both use the node stored here, so Initialize must run first;
            // until a node is stored, Start posts nothing.
            _trainSound = _sceneProvider.SlotScene.FindById<AbstractNode>("train_sound");
        }

        public virtual void Start()
        {
            _trainSound?.PostStateMachineEvent("play");
        }

        public virtual Task StopAsync()
        {
            return _trainSound.PostStateMachineEventAsync("stop");
        }
    }
}
