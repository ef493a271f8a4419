using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator
{
    /// <summary>
    /// The free spins counter on the slot scene (the config names its container, its text and its states): shown at the
    /// free spins' start (static on a recovery), its text set to the count it is given, hidden at their end; extra spins
    /// won play its animation and sound.
    /// </summary>
    public class CustomFreeSpinsIndicatorController : ICustomFreeSpinsIndicatorController
    {
        protected readonly IResponseProvider<SpinResponse> ResponseProvider;
        protected readonly ICustomFreeSpinsIndicatorConfig Config;
        protected readonly Lazy<ControlNode> CounterContainerNode;

        private readonly Lazy<AbstractTextRendererNode> _counterTextNode;
        private readonly Lazy<SoundPlayerNode> _counterSound;

        public CustomFreeSpinsIndicatorController(IResponseProvider<SpinResponse> responseProvider,
            ISlotSceneProvider slotSceneProvider, ICustomFreeSpinsIndicatorConfig freeSpinsConfig)
        {
            ResponseProvider = responseProvider;
            Config = freeSpinsConfig;
            CounterContainerNode = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>(freeSpinsConfig.CounterContainerId));
            _counterTextNode = new Lazy<AbstractTextRendererNode>(() =>
                CounterContainerNode.Value.FindById<AbstractTextRendererNode>(freeSpinsConfig.CounterTxtId));
            _counterSound = new Lazy<SoundPlayerNode>(() =>
                slotSceneProvider.SoundScene.FindById<ControlNode>(freeSpinsConfig.CounterSoundId)?.GetSound());
        }

        public virtual void ShowIndicator(bool isRestore)
        {
            if (ResponseProvider.Current != null)
            {
                UpdateIndicator(ResponseProvider.Current.CurrentFreeSpins);
            }

            CounterContainerNode.Value.PostStateMachineEvent(isRestore ? Config.CounterStaticState : Config.CounterShowState);
        }

        public virtual void HideIndicator()
        {
            CounterContainerNode.Value.PostStateMachineEvent(Config.CounterHideState);
        }

        public virtual void UpdateIndicator(int value)
        {
            _counterTextNode.Value.TextRenderer.Text = value.ToString();
        }

        public virtual void PlayExtraSpinsWon()
        {
            CounterContainerNode.Value.PostStateMachineEvent(Config.CounterAnimState);
            _counterSound.Value?.Play();
        }
    }
}
