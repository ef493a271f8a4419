/*
 * Scene control for the lock-it-link strip. It collects the item_ nodes in order as prize items,
 * exposes the second-to-last one as the win item, and reports the end of the strip's roll through
 * ActionEnded.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot245.LockItLink
{
    [SlotResourceAttribute("slot/lockitlink/rect5x1/scene.object")]
    public class Slot245LockItLinkUiControl : UiControl
    {
        private ControlNode _node;
        private ControlNode _reelStrip;
        public event Action ActionEnded;
        public IList<Slot245LockItLinkPrizeItem> Items { get; } = new List<Slot245LockItLinkPrizeItem>();

        /// <summary>
        /// With five items, the win item is at index 3, the second-to-last.
        /// </summary>
        public int WinItemIndex => Items.Count > 0
            ? Items.Count - 2
            : 0;
        public Slot245LockItLinkPrizeItem WinItem => Items[WinItemIndex];

        public Slot245LockItLinkUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _node = (ControlNode)_sceneObject;
            _reelStrip = _node.FindById<ControlNode>("reelstrip");

            var list = _node.FindAllByPattern<ControlNode>("item_{0}");
            for (var i = 0; i < list.Count; i++)
            {
                Items.Add(new Slot245LockItLinkPrizeItem(list[i], i));
            }

            // Subscribed once, at initialization. Because the controller reuses this control and
            // restarts its state machine, the handler fires again for every later roll.
            _reelStrip.StateMachine.FindStateById("roll").EnterAction.Done += () => ActionEnded?.Invoke();
        }

        public void Show()
        {
            _node.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            _node.PostStateMachineEvent("default");
        }
    }
}
