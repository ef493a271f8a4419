/*
 * Shows the free-spins counter as a current spin and a total, and plays a sound on retrigger.
 * Scene nodes and the sound are looked up lazily on first use, so the scenes need not be ready
 * when the controller is built. The constructor hooks the state machine's
 * free-spin-to-make-request transition, so each such transition refreshes the counter from the
 * current spin response. Dispose removes that hook.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Config;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using Monosyne.Ext;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot321.FreeSpins
{
    internal partial class Slot321FreeSpinsIndicatorController : IDisposable
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot321MainConfig _mainConfig;

        /// <summary>
        /// Each Lazy resolves its node once and reuses it afterwards; the current and total text
        /// nodes are searched only under the container node.
        /// </summary>
        private readonly Lazy<AbstractNode> _fsIndicatorContainer;
        private readonly Lazy<AbstractTextRendererNode> _fsIndicatorCurrent;
        private readonly Lazy<AbstractTextRendererNode> _fsIndicatorTotal;
        private readonly Lazy<SoundPlayerNode> _fsIndicatorUpdateSound;

        // the indicator's scene nodes (the current and the total count)
        private const string FsIndicatorContainerId = "fs_indicator";
        private const string FsIndicatorCurrentId = "fs_indicator_current";
        private const string FsIndicatorTotalId = "fs_indicator_total";

        public Slot321FreeSpinsIndicatorController(
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            ISlotSceneProvider sceneProvider,
            Slot321MainConfig mainConfig)
        {
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _mainConfig = mainConfig;

            _fsIndicatorContainer = new Lazy<AbstractNode>(() =>
                sceneProvider.SlotScene.FindById<AbstractNode>(FsIndicatorContainerId));
            _fsIndicatorCurrent = new Lazy<AbstractTextRendererNode>(() =>
                _fsIndicatorContainer.Value.FindById<AbstractTextRendererNode>(FsIndicatorCurrentId));
            _fsIndicatorTotal = new Lazy<AbstractTextRendererNode>(() =>
                _fsIndicatorContainer.Value.FindById<AbstractTextRendererNode>(FsIndicatorTotalId));
            // The sound is found in the sound scene by the ID held in the slot config, not by a
            // constant here.
            _fsIndicatorUpdateSound = new Lazy<SoundPlayerNode>(() =>
                sceneProvider.SoundScene.FindById<ControlNode>(_mainConfig.SlotConfig.FreeSpinsCounterUpdateSound).GetSound());

            // Subscribed in the constructor, so the handler stays attached until Dispose is
            // called.
            _stateMachine.GetFreeSpinToMakeRequest().Triggered += OnFreeSpinToMakeRequest;
        }

        public void Dispose()
        {
            _stateMachine.GetFreeSpinToMakeRequest().Triggered -= OnFreeSpinToMakeRequest;
        }

        private void OnFreeSpinToMakeRequest(Monosyne.Events.Event obj)
        {
            UpdateIndicators();
        }

        public void UpdateIndicators()
        {
            var totalFreeSpins = _responseProvider.Current.TotalFreeSpins;
            var remainingFreeSpins = _responseProvider.Current.FreeSpins.Count;
            // Derives the shown spin number from the response. For example, 10 total with 7
            // remaining shows 4 of 10, and with all 10 remaining it shows 1 of 10.
            var current = totalFreeSpins - remainingFreeSpins + 1;
            _fsIndicatorCurrent.Value.TextRenderer.Text = current.ToString();
            _fsIndicatorTotal.Value.TextRenderer.Text = totalFreeSpins.ToString();
        }

        public void PlayRetriggerSound()
        {
            // Plays the configured sound, resolving it on first call.
            _fsIndicatorUpdateSound.Value.PlaySound();
        }
    }
}
