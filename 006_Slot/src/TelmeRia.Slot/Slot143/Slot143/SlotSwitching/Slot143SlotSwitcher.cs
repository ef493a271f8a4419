/*
 * Switches between the base game reel engine (index 0) and the free-spins engine (index 1), along
 * with their scene nodes, background and a flip sound. SwitchEngines with a zero count activates
 * the base slot; any other count activates the free-spins slot. IsSlotReady is false for the whole
 * transition, and afterwards it is set true and OnSlotReady is raised. _fromFreeSpins makes the
 * hide and show animations for returning to the base game play only after a switch into free
 * spins. _isEnginesSwitched makes SetSlotBusy do nothing while the free-spins layout is active.
 */
using TelmeRia.Slot.MultiEngine;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot143.SlotSwitching
{
    internal class Slot143SlotSwitcher
    {
        public bool IsSlotReady { get; private set; } = true;
        private const string MainSlotName = "slot_0";
        private const string AdditionalSlotName = "free_spins_reels";
        private const string FlipReelsSoundName = "feature_flip_reels";
        private const string SlotBgId = "bg_back";

        private readonly MultiReelEngines _multiReelEngines;
        private readonly ControlNode _baseGameSlot;
        private readonly ControlNode _freeSpinsSlot;
        private readonly ControlNode _slotBg;

        private readonly SoundPlayerNode _flipReelsSound;

        /// <summary>
        /// Set when the free-spins layout was shown, so the next return to the base game plays the
        /// hide and show transition.
        /// </summary>
        private bool _fromFreeSpins;
        /// <summary>
        /// True while engine 1 is active; SetSlotBusy reads it.
        /// </summary>
        private bool _isEnginesSwitched;

        public event System.Action OnSlotReady;

        public Slot143SlotSwitcher(ContainerNode scene, MultiReelEngines multiReelEngines,
            ContainerNode soundsScene)
        {
            _baseGameSlot = scene.FindById<ControlNode>(MainSlotName);
            _freeSpinsSlot = scene.FindById<ControlNode>(AdditionalSlotName);
            _slotBg = scene.FindById<ControlNode>(SlotBgId);
            _multiReelEngines = multiReelEngines;
            _flipReelsSound = soundsScene.FindById<AbstractNode>(FlipReelsSoundName).GetSound();
        }

        /// <summary>
        /// Marks the slot not ready ahead of a switch, but only while the base game engine is
        /// active.
        /// </summary>
        public void SetSlotBusy()
        {
            if (_isEnginesSwitched)
            {
                return;
            }
            
            IsSlotReady = false;
        }

        public async Task SwitchEngines(int freeSpinsCount)
        {
            IsSlotReady = false;
            _flipReelsSound.Play();

            if (freeSpinsCount == 0)
            {
                // Engine 0 is activated before any animation, and engine 1 is turned off only
                // after the nodes are reset to "default".
                _multiReelEngines.ReelEngines[0].Active = true;

                if (_fromFreeSpins)
                {
                    _fromFreeSpins = false;
                    
                    await _freeSpinsSlot.PostStateMachineEventAsync("hide");
                    _slotBg.PostStateMachineEvent("default");

                    _baseGameSlot.Visible = true;
                    await _baseGameSlot.PostStateMachineEventAsync("show");
                }

                _baseGameSlot.PostStateMachineEvent("default");
                _freeSpinsSlot.PostStateMachineEvent("default");
                _multiReelEngines.ReelEngines[1].Active = false;

                _isEnginesSwitched = false;
            }
            else
            {
                // The base slot is hidden before the engines swap, so the swap happens while
                // neither reel set is shown.
                await _baseGameSlot.PostStateMachineEventAsync("hide");
                _multiReelEngines.ReelEngines[0].Active = false;
                _multiReelEngines.ReelEngines[1].Active = true;

                _slotBg.PostStateMachineEvent("show");
                _baseGameSlot.Visible = false;
                await _freeSpinsSlot.PostStateMachineEventAsync("show");
                _fromFreeSpins = true;
                _isEnginesSwitched = true;
            }
            
            _flipReelsSound.Stop();
            
            // Runs after both branches, so readiness is restored only after every awaited
            // animation has finished.
            MakeSlotReady();
        }
        
        private void MakeSlotReady()
        {
            IsSlotReady = true;
            OnSlotReady?.Invoke();
        }
    }
}
