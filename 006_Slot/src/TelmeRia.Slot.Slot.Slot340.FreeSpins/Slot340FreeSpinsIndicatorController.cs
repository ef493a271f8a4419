/*
 * Keeps the free-spins counter text in the slot scene in step with the spin response, and plays an
 * update sound when asked. UpdateIndicator writes the size of the response's FreeSpins collection.
 * The free-spin-to-make-request handler writes CurrentFreeSpins minus one. Both go through
 * SetCount, and all scene nodes are looked up lazily on first use.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot340.Configs;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using System;

namespace TelmeRia.Slot.Slot.Slot340.FreeSpins
{
    public partial class Slot340FreeSpinsIndicatorController : IDisposable
    {
        /// <summary>
        /// Used here only by Dispose, to detach OnFreeSpinToMakeRequest from the
        /// free-spin-to-make-request trigger; Dispose skips this when the field is null.
        /// </summary>
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Found by id on first use; the text node is searched inside it, so the first SetCount
        /// performs both lookups.
        /// </summary>
        private readonly Lazy<ControlNode> _counterContainerNode;
        private readonly Lazy<AbstractTextRendererNode> _indicatorTxtNode;
        private readonly Lazy<SoundPlayerNode> _indicatorUpdateSound;

        public void Dispose()
        {
            if (_stateMachine != null)
            {
                _stateMachine.GetFreeSpinToMakeRequest().Triggered -= OnFreeSpinToMakeRequest;
            }
        }

        /// <summary>
        /// Does nothing when the sound node was not found; Lazy runs the lookup once, so a missing
        /// node stays missing for the controller's lifetime.
        /// </summary>
        public void PlayAddSound()
        {
            _indicatorUpdateSound.Value?.Play();
        }

        public void UpdateIndicator()
        {
            SetCount(_responseProvider.Current.FreeSpins.Count);
        }

        /// <summary>
        /// Shows one less than CurrentFreeSpins, e.g. CurrentFreeSpins 5 displays "4"; the event
        /// argument is ignored.
        /// </summary>
        private void OnFreeSpinToMakeRequest(Event obj)
        {
            var count = _responseProvider.Current.CurrentFreeSpins;
            
            SetCount(count - 1);
        }

        /// <summary>
        /// Returns silently when the text node is null; Lazy keeps that null, so later calls skip
        /// too without searching again.
        /// </summary>
        private void SetCount(int value)
        {
            if (_indicatorTxtNode.Value == null)
            {
                return;
            }
            
            _indicatorTxtNode.Value.TextRenderer.Text = value.ToString();
        }

        /// <summary>
        /// Only stores lookup delegates; no scene is searched here, so each scene is read when its
        /// node is first used.
        /// </summary>
        public Slot340FreeSpinsIndicatorController(
            ISlotSceneProvider slotSceneProvider,
            Slot340FreeSpinsConfig freeSpinsConfig)
        {
            _counterContainerNode =
                new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(
                    freeSpinsConfig.FreeSpinsCounterContainerId));
            
            _indicatorTxtNode = new Lazy<AbstractTextRendererNode>(() => _counterContainerNode.Value.FindById<AbstractTextRendererNode>(
                freeSpinsConfig.FreeSpinsCounterTxtId));

            _indicatorUpdateSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>("fs_update_counter").GetSound());
        }
    }
}
