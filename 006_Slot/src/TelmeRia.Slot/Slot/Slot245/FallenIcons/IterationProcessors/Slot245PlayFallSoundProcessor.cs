/*
 * Starts the fall sound for an iteration whose icons move, then completes at once without waiting
 * for the sound.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>Plays the fall sound of an iteration whose icons fall (the sound's name is a guess).</summary>
    public class Slot245PlayFallSoundProcessor : ISlot245FallenIconsIterationProcessor
    {
        /// <summary>
        /// Id of the node in the sound scene that plays the sound.
        /// </summary>
        private const string FallSoundName = "fall_sound";

        private readonly ISlotSceneProvider _sceneProvider;

        public Slot245PlayFallSoundProcessor(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
        }

        public Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            if (iteration.FallenIcons.HasMovedIcons)
            {
                // The null check passes over a missing sound node. An iteration with no moved
                // icons plays nothing, and the token is not used.
                _sceneProvider.SoundScene.FindById<ControlNode>(FallSoundName)?.PostStateMachineEvent("play");
            }

            return Task.CompletedTask;
        }
    }
}
