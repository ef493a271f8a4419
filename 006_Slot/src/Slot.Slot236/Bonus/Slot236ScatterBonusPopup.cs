/*
 * Builds the pick items from the scene's item_{0} nodes, numbering them in the order
 * FindAllByPattern returns them, and routes every click to one of two events by a mode flag.
 * Clicks raise FreeSpinsItemSelected until ResetToWildAsync sets the flag; after that they raise
 * WildsCountSelected. ResetToWildAsync also returns each item to its default state and posts
 * "wilds" to the scene object, and its task completes with that post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot236.Bonus
{
    /// <summary>
    /// The scatter bonus: the player first picks an item for the free spins count, then (after the popup turns to
    /// the wilds) one for the wilds count.
    /// </summary>
    [SlotResource("slot/popups/scatter_bonus/scene.object")] // the resource path is a guess
    public class Slot236ScatterBonusPopup : UiControl
    {
        /// <summary>
        /// Starts false and is only ever set here, so the popup switches modes once and does not
        /// switch back.
        /// </summary>
        private bool _isWildsMode;

        public event Action<Slot236ScatterBonusPickItem> FreeSpinsItemSelected;
        public event Action<Slot236ScatterBonusPickItem> WildsCountSelected;

        public IList<Slot236ScatterBonusPickItem> Items { get; private set; }

        public Slot236ScatterBonusPopup(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            Items = _sceneObject.FindAllByPattern<ControlNode>("item_{0}")
                .Select((node, index) => new Slot236ScatterBonusPickItem(index, node))
                .ToList();

            foreach (var item in Items)
            {
                item.Clicked += OnItemClicked;
            }
        }

        private void OnItemClicked(Slot236ScatterBonusPickItem item)
        {
            if (_isWildsMode)
            {
                WildsCountSelected?.Invoke(item);
            }
            else
            {
                FreeSpinsItemSelected?.Invoke(item);
            }
        }

        public Task ResetToWildAsync()
        {
            _isWildsMode = true;

            foreach (var item in Items)
            {
                item.Reset();
            }

            return _sceneObject.PostStateMachineEventAsync("wilds");
        }
    }
}
