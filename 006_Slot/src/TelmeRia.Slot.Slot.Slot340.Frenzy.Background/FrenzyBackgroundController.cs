/*
 * Switches the frenzy background by posting a state name, as a state-machine event, to the node
 * whose id comes from the config.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Background
{
    public class FrenzyBackgroundController : IFrenzyBackgroundController
    {
        private readonly Lazy<ControlNode> _backgroundNode;

        public FrenzyBackgroundController(ISlotSceneProvider slotSceneProvider, IFrenzyBackgroundConfig config)
        {
            _backgroundNode = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>(config.BackgroundHolder)
            );
        }

        /// <summary>
        /// Does nothing when the node is not found; the lookup runs once and its result is kept.
        /// </summary>
        public void ChangeBackground(string state)
        {
            _backgroundNode.Value?.PostStateMachineEvent(state);
        }
    }
}
