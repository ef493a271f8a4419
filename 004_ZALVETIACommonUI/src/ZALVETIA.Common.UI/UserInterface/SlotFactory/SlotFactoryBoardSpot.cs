/*
 * Wraps one slot-factory board position: a render node, a button, an item holder and a selection
 * state control supplied by the caller. The spot holds at most one SlotFactoryItemUiControl at a
 * time. Its selection is kept in the state control's "correct" and "default" states, and each
 * select, deselect or reset also plays a matching animation on the held item. Clicks on the button
 * are forwarded to the caller's action until Dispose unsubscribes.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.SlotFactory
{
    public class SlotFactoryBoardSpot : IDisposable
    {
        /// <summary>
        /// Subscribed in the constructor and released in Dispose, so each spot must be disposed to
        /// detach its click handler.
        /// </summary>
        private readonly ButtonNode _spotBtn;
        private readonly ContainerNode _itemHolder;
        private readonly ControlNode _selectionState;
        private readonly Action _clickAction;

        public RenderStatesNode Spot { get; }
        public SlotFactoryItemUiControl Item { get; private set; }

        /// <summary>
        /// Reads the live state of the selection control rather than a cached flag, so it also
        /// reflects state changes posted by RemoveItem or ResetState.
        /// </summary>
        public bool IsSelected => _selectionState.GetCurrentStateId() == "correct";
        /// <summary>
        /// Item is null from construction until AddItem, and again after RemoveItem.
        /// </summary>
        public bool IsEmpty => Item == null;

        public SlotFactoryBoardSpot(
            RenderStatesNode spot,
            ButtonNode spotBtn,
            ContainerNode itemHolder,
            ControlNode selectionState,
            Action clickAction)
        {
            Spot = spot;
            _spotBtn = spotBtn;
            _itemHolder = itemHolder;
            _selectionState = selectionState;
            _clickAction = clickAction;
            Item = null;

            _spotBtn.Clicked += OnBoardSpotClicked;
        }

        /// <summary>
        /// Posts "correct", which makes IsSelected true; an empty spot still changes state but
        /// plays no item animation.
        /// </summary>
        public void SelectItem()
        {
            _selectionState.PostStateMachineEvent("correct");
            Item?.ItemStates_Selected();
        }

        /// <summary>
        /// DeselectItem and ResetState post the same "default" state and differ only in the item
        /// animation, shrink versus static.
        /// </summary>
        public void DeselectItem()
        {
            _selectionState.PostStateMachineEvent("default");
            Item?.ItemStates_Shrink();
        }

        public void ResetState()
        {
            _selectionState.PostStateMachineEvent("default");
            Item?.ItemStates_Static();
        }

        /// <summary>
        /// AddChildWithRemoveParent detaches the item from its current parent first, so an item can
        /// move straight from one spot to another; its position is then zeroed to sit at the
        /// holder's origin.
        /// </summary>
        public void AddItem(SlotFactoryItemUiControl item)
        {
            Item = item;
            _itemHolder.AddChildWithRemoveParent(item);
            item.TransformModel.Position = Vector2D.Zero;
        }

        /// <summary>
        /// Children are erased with EraseOnly rather than disposed, and the selection is reset so
        /// IsSelected becomes false.
        /// </summary>
        public void RemoveItem()
        {
            Item = null;
            _itemHolder.RemoveAllChildren(ComponentRemoveMode.EraseOnly);
            _selectionState.PostStateMachineEvent("default");
        }

        private void OnBoardSpotClicked()
        {
            _clickAction?.Invoke();
        }

        public void Dispose()
        {
            _spotBtn.Clicked -= OnBoardSpotClicked;
        }
    }
}
