/*
 * Drives background music by posting the named events "play", "stop" and "fade_out" to a sound
 * scene node found by id in the slot scene. The node is resolved in OnInitializeAsync, so
 * initialization must finish before any play, stop or fade call. Each call posts its event
 * synchronously and returns an already completed task, so awaiting it does not wait for the sound
 * itself. Disposal disposes the found node.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Logs.Advanced;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.BackgroundSound
{
    public class DefaultSlotBackgroundSoundController : ControllerBase, IBackgroundSoundController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly string _soundSceneName;
        private ControlNode _soundScene;
        private const string Stop = "stop";

        public DefaultSlotBackgroundSoundController(ISlotSceneProvider sceneProvider, string soundSceneName = "background_sound")
        {
            _sceneProvider = sceneProvider;
            _soundSceneName = soundSceneName;
        }

        protected override Task OnInitializeAsync()
        {
            // The id defaults to "background_sound" and can be overridden through the constructor.
            _soundScene = _sceneProvider.SlotScene.FindById<ControlNode>(_soundSceneName);
            return Task.CompletedTask;
        }

        public Task PlayAsync(CancellationToken token)
        {
            _soundScene.PostStateMachineEvent("play");
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken token)
        {
            _soundScene.PostStateMachineEvent(Stop);
            return Task.CompletedTask;
        }

        public Task FadeOutAsync(CancellationToken token)
        {
            _soundScene.PostStateMachineEvent("fade_out");
            return Task.CompletedTask;
        }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            // The null-conditional covers disposal before initialization ever found the node.
            _soundScene?.Dispose();
        }
    }
}
