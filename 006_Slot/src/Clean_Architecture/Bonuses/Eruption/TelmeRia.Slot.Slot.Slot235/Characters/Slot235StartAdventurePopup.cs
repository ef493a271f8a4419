/*
 * Shows the free-spins start popup with each hunter's on or off state and a spin counter that can
 * move from an original to an updated count. SetCountValues stores both counts, then the counter
 * node's scene events drive the rest: "change" shows the updated count and "update" plays
 * character 0's "win" when the counts differ.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Nodes.Visual;
using Slots.Common;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    internal class Slot235StartAdventurePopup: StartFreeSpinsPopup
    {
        private IList<AbstractNode> _hunters;
        private ControlNode _counter;
        private int _originalCount;
        private int _updatedCount;
        
        public Slot235StartAdventurePopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _counter = _sceneObject.FindById<ControlNode>("counter");
            // These filters fire when the counter node emits the named events, so the stored
            // counts must be set before the counter animation reaches them.
            _counter.EventFilters.Add(new EventFilterByEventName("change", UpdateCount));
            _counter.EventFilters.Add(new EventFilterByEventName("update", OnSceneReady));
            _hunters = _sceneObject.FindAllByPattern<AbstractNode>("character_{0}");
        }

        public void SetCountValues(int originalCount, int updatedCount)
        {
            _originalCount = originalCount;
            _updatedCount = updatedCount;
            // The counts are stored before ShowDefaultState, so any counter event raised
            // afterwards reads the new values.
            ShowDefaultState();
        }

        public void UpdateHuntersActivity(IList<Hunter> hunters)
        {
            foreach (var hunter in hunters)
            {
                // HeroId indexes the character_N list directly, so every hunter's id must be
                // within that list.
                _hunters[hunter.HeroId].PostStateMachineEvent(hunter.IsActive ? "on" : "off");
            }
        }

        private void OnSceneReady()
        {
            // Example: counts of 8 and 12 play "win" on character 0; equal counts play nothing.
            if(_originalCount != _updatedCount)
                _hunters[0].PostStateMachineEvent("win");
        }
        
        private void UpdateCount()
        {
            SetFreeSpinsCount(_updatedCount);
        }
    }
}
