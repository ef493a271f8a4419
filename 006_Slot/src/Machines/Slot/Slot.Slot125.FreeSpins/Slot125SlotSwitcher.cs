/*
 * Shows either the regular slot or the free-spins reels, and enables the matching reel engine,
 * based on whether a response has free spins. The scene nodes are looked up lazily, so the scene
 * is searched on the first switch rather than at construction.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot125.FreeSpins
{
    internal class Slot125SlotSwitcher
    {
        /// <summary>
        /// The lambda captures the scene provider, so FindById runs on first Value access, when the
        /// slot scene must already be loaded.
        /// </summary>
        private readonly Lazy<AbstractNode> _rsSlot;
        private readonly Lazy<AbstractNode> _fsReels;
        private readonly IMultiReelEngine _multiReelEngines;

        public const string FIRST_SLOT_NAME = "slot_0";
        public const string FREE_SPINS_REELS_NAME = "free_spins_reels";

        public Slot125SlotSwitcher(ISlotSceneProvider sceneProvider, IMultiReelEngine multiReelEngines)
        {
            _rsSlot = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById(FIRST_SLOT_NAME));
            _fsReels = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById(FREE_SPINS_REELS_NAME));
            _multiReelEngines = multiReelEngines;
        }

        public void SwitchEngines(SpinResponse response)
        {
            // With no free spins, both nodes get "default". Otherwise the regular slot gets "hide"
            // and the free-spins reels get "show1".
            if (response.FreeSpins.Count == 0)
            {
                _rsSlot.Value.PostStateMachineEvent("default");
                _fsReels.Value.PostStateMachineEvent("default");
            }
            else
            {
                _rsSlot.Value.PostStateMachineEvent("hide");
                _fsReels.Value.PostStateMachineEvent("show1");
            }

            // For example, FreeSpins.Count of 3 gives enabled true, so engine 0 is turned off and
            // engine 1 on. A count of 0 does the reverse.
            EnableFreeSpinEngines(response.FreeSpins.Count > 0);
        }
        
        private void EnableFreeSpinEngines(bool enabled)
        {
            // Requires at least two reel engines: index 0 is the regular engine and index 1 the
            // free-spins engine, and exactly one of them is active.
            _multiReelEngines.ReelEngines[0].Active = !enabled;
            _multiReelEngines.ReelEngines[1].Active = enabled;
        }
    }
}
