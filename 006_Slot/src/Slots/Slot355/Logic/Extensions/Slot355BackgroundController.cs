/*
 * Switches the scene background between the base-game and free-spin looks by posting state-machine
 * events to the node with id bg.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot355.Features.Background
{
    public class Slot355BackgroundController
    {
        private const string BackgroundId = "bg";
        private const string BaseGame = "bg0";
        private const string FreeSpins = "bg1_static";
        private const string TransitionToFreeSpins = "bg1";
        
        private readonly Lazy<ControlNode> _backgroundNodeLazy;

        public Slot355BackgroundController(ISlotSceneProvider slotSceneProvider)
        {
            // The lookup waits until the first call, so the scene only has to be loaded before a
            // background is first shown; the node found then is reused.
            _backgroundNodeLazy = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(BackgroundId));
        }

        public void ShowRegularBackground()
        {
            _backgroundNodeLazy.Value.PostStateMachineEvent(BaseGame);
        }

        public void ShowFreeSpinBackground(bool animated)
        {
            // When animated, bg1 plays the transition; otherwise bg1_static is posted directly.
            var state = animated ? TransitionToFreeSpins : FreeSpins;
            _backgroundNodeLazy.Value.PostStateMachineEvent(state);
        }
    }
}
