/*
 * Switches the background node between its base game and free spins looks by posting the matching
 * state machine event. The node with id game is looked up once, on first use, so the slot scene
 * must be loaded before either method is called.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot379.Features.Background
{
    public class Slot379BackgroundController
    {
        private const string BackgroundId = "game";
        private const string BaseGame = "baseGame";
        private const string FreeSpins = "freeSpins";

        private readonly Lazy<ControlNode> _backgroundNodeLazy;

        public Slot379BackgroundController(ISlotSceneProvider slotSceneProvider)
        {
            _backgroundNodeLazy =
                new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(BackgroundId));
        }

        public void ShowRegularBackground()
            => _backgroundNodeLazy.Value.PostStateMachineEvent(BaseGame);

        public void ShowFreeSpinBackground()
            => _backgroundNodeLazy.Value.PostStateMachineEvent(FreeSpins);
    }
}
