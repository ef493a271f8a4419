/*
 * Clickable slot tile that can be laid out in a group and carries an overlay holder, where other
 * overlay controls can be placed. Click handlers are passed straight to the inner button. Long
 * presses are caught from the button's touch events and sent to an optional callback. The button
 * must be found in InitializeComponents before any handler is added or OnInitialize runs.
 */
using System;
using Monosyne.Actions.Instant;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    using ScrollArea;

    [SceneResource("LobbyCustomization/SlotIcon/SlotIcon.object", AsyncStates.Sync)]
    [NotUniquePerMoment(300)]
    public class SlotIconUiControl : LayoutElementUiControl, ISlotIcon
    {
        public static class States
        {
            public const string Up = "up";
        }

        /// <summary>
        /// Plain value set by the caller; nothing in this class reads it.
        /// </summary>
        public int SlotId { get; set; }

        protected ButtonNode _slotIconBtn;
        protected ControlNode _overlayHolder;
        public ContainerNode OverlayHolder => _overlayHolder;

        /// <summary>
        /// Adding or removing a handler changes the button's Clicked event directly, so this must
        /// only be done after InitializeComponents has set _slotIconBtn.
        /// </summary>
        public event Action SlotClicked
        {
            add => _slotIconBtn.Clicked += value;
            remove => _slotIconBtn.Clicked -= value;
        }

        /// <summary>
        /// Optional callback; while it is null, long touches are ignored here and the button
        /// handles them as usual.
        /// </summary>
        public Action SlotLongTapped { get; set; }

        public SlotIconUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _slotIconBtn.TouchEvent += OnTouchEvent;
        }

        private void OnTouchEvent(WidgetNode node, AbstractTouchEvent touch)
        {
            // Only long touches count, and only when a long-tap callback is set.
            if (!(touch is LongTouchEvent) || SlotLongTapped == null) return;
            // The ongoing touch on the button is cancelled before the callback runs, so the button
            // stops processing that press.
            node.SendEvent(new CancelTouchEvent(touch.Touch));
            SlotLongTapped();
        }

        public void SlotIconBtn_Up() => _slotIconBtn.StateMachine.SendEvent("up");

        protected override void InitializeComponents()
        {
            _slotIconBtn = _sceneObject.FindById<ButtonNode>("SlotIconBtn");
            _overlayHolder = _sceneObject.FindById<ControlNode>("OverlayHolder");
            base.InitializeComponents();
        }
    }
}
