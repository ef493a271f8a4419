/*
 * Finds the re-spins counter's nodes through Lazy lookups, run the first time each is used, so the
 * scenes need to be loaded only by then. ShowIndicator writes the current response's re-spin count
 * before it posts the show or static state. PlayExtraSpinsWonAsync starts the counter sound, then
 * returns the task of posting the animation state. The retrigger worker awaits that task when the
 * total re-spins grow.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator
{
    /// <summary>
    /// The re-spins counter on the slot scene (the config names its container, its text and its states): shown at the
    /// re-spins' start (static on a recovery), its text set to the count it is given, hidden at their end; extra spins won
    /// play its animation and sound.
    /// </summary>
    public class CustomReSpinsIndicatorController : ICustomReSpinsIndicatorController
    {
        protected readonly IResponseProvider<SpinResponse> ResponseProvider;
        protected readonly ICustomReSpinsIndicatorConfig Config;
        /// <summary>
        /// Protected so that a subclass can post its own states to the container.
        /// </summary>
        protected readonly Lazy<ControlNode> CounterContainerNode;

        private readonly Lazy<AbstractTextRendererNode> _counterTextNode;
        private readonly Lazy<SoundPlayerNode> _counterSound;

        public CustomReSpinsIndicatorController(IResponseProvider<SpinResponse> responseProvider,
            ISlotSceneProvider slotSceneProvider, ICustomReSpinsIndicatorConfig reSpinsConfig)
        {
            ResponseProvider = responseProvider;
            Config = reSpinsConfig;
            // The scene is not searched while the controller is built; a node that is not found
            // gives a null Value.
            CounterContainerNode = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>(reSpinsConfig.CounterContainerId));
            // Searched inside the container, so reading this also resolves the container.
            _counterTextNode = new Lazy<AbstractTextRendererNode>(() =>
                CounterContainerNode.Value.FindById<AbstractTextRendererNode>(reSpinsConfig.CounterTxtId));
            // Looked up in the sound scene, not the slot scene. A missing node gives a null sound,
            // which the null-conditional Play below skips.
            _counterSound = new Lazy<SoundPlayerNode>(() =>
                slotSceneProvider.SoundScene.FindById<ControlNode>(reSpinsConfig.CounterSoundId)?.GetSound());
        }

        public virtual void ShowIndicator(bool isRestore)
        {
            // With no response, only the state is posted and the text keeps its last value.
            if (ResponseProvider.Current != null)
            {
                UpdateIndicator(ResponseProvider.Current.ReSpinCount);
            }

            // Restore (true) posts CounterStaticState and a fresh start posts CounterShowState.
            CounterContainerNode.Value.PostStateMachineEvent(isRestore ? Config.CounterStaticState : Config.CounterShowState);
        }

        public virtual void HideIndicator()
        {
            CounterContainerNode.Value.PostStateMachineEvent(Config.CounterHideState);
        }

        public virtual void UpdateIndicator(int value)
        {
            // An integer count is shown as its decimal text, so 3 becomes "3".
            _counterTextNode.Value.TextRenderer.Text = value.ToString();
        }

        public virtual Task PlayExtraSpinsWonAsync(CancellationToken token)
        {
            // The sound is started first, so it plays alongside the animation; the caller's token
            // goes only to the state event.
            _counterSound.Value?.Play();
            return CounterContainerNode.Value.PostStateMachineEventAsync(Config.CounterAnimState, token);
        }
    }
}
