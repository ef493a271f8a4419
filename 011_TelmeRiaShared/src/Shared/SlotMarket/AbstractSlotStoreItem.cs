/*
 * Base for a store item bound to a scene subtree. Subclasses say how to find the price text, the
 * item side, the reward fly holder and the action button, and InitComponent resolves them all from
 * the root node. InitComponent must run before any method that uses these nodes. Click handling
 * keeps at most one wrapped action at a time, and touchability can be saved and restored on the
 * root when the root is a WidgetNode.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.UI;

namespace TelmeRia.Shared.Slot.SlotMarket
{
    public abstract class AbstractSlotStoreItem : IIdleStatedItem
    {
        /// <summary>
        /// Public identifier fixed at construction and never changed by this class.
        /// </summary>
        public readonly int Id;
        
        protected ControlNode RootSceneObject;
        protected ButtonNode ActionButton;
        protected ControlNode ItemSide;
        protected ITextRenderer PriceText;
        /// <summary>
        /// The single wrapped click handler currently attached, or null when none is attached.
        /// </summary>
        private Action _clickAction;

        /// <summary>
        /// Holds the Disabled flag captured by SaveTouchableState; it starts as false.
        /// </summary>
        private bool _previousTouchState;
        // Need in implementations, so make it protected
        protected abstract ITextRenderer GetPriceText(ControlNode rootSceneObject);

        protected abstract ControlNode GetItemSide(ControlNode rootSceneObject);

        protected abstract AbstractNode GetFlyHolder(ControlNode rootSceneObject);

        protected abstract ButtonNode GetActionButton(ControlNode rootSceneObject);

        public AbstractNode RewardFlyHolder { get; private set; }
        public bool CanAnimIdle { get; set; }

        protected AbstractSlotStoreItem(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Sets the root first, then asks each abstract getter for its part. Overrides that call
        /// this base method get all fields filled from the same root.
        /// </summary>
        public virtual void InitComponent(ControlNode rootSceneObject)
        {
            RootSceneObject = rootSceneObject;
            ActionButton = GetActionButton(rootSceneObject);
            PriceText = GetPriceText(rootSceneObject);
            ItemSide = GetItemSide(rootSceneObject);
            RewardFlyHolder = GetFlyHolder(rootSceneObject);
        }   
        
        /// <summary>
        /// Any earlier handler is removed first, so repeated calls never leave two handlers
        /// attached. The lambda captures itemInfo, so each click invokes action with the value
        /// given at subscription time.
        /// </summary>
        public void SubscribeItemClickAction<T>(T itemInfo, Action<T> action)
        {
            if (_clickAction != null)
            {
                UnsubscribeItemClickAction();
            }
            _clickAction = () =>
            {
                action.Invoke(itemInfo);
            };
            SubscribeClickAction(_clickAction);
        }

        public void UnsubscribeItemClickAction()
        {
            // Returns without doing anything when no handler is attached, so calling it twice is
            // harmless.
            if (_clickAction == null) return;
            
            UnSubscribeClickAction(_clickAction);
            _clickAction = null;
        }

        public void SetPriceText(string text)
        {
            // A subclass whose price text lookup returns null makes this method do nothing.
            if (PriceText != null)
                PriceText.Text = text;
        }

        public void PostItemSideStateMachineEvent(string eventName)
        {
            // Needs InitComponent to have set ItemSide; otherwise this call dereferences null.
            ItemSide.PostStateMachineEvent(eventName);
        }

        public void PostItemStateMachineEvent(string eventName)
        {
            RootSceneObject.PostStateMachineEvent(eventName);
        }

        public void SetItemTouchable(bool touchable)
        {
            // Touchable is the inverse of Disabled. A root that is not a WidgetNode is left
            // untouched.
            if (RootSceneObject is WidgetNode node)
            {
                node.Disabled = !touchable;
            }
        }

        public void SaveTouchableState()
        {
            if (RootSceneObject is WidgetNode node)
            {
                // Stores Disabled itself, not touchability, so RestoreTouchableState writes it
                // back directly.
                _previousTouchState = node.Disabled;
            }
        }

        public void RestoreTouchableState()
        {
            if (RootSceneObject is WidgetNode node)
            {
                node.Disabled = _previousTouchState;
            }
        }
        
        protected virtual void SubscribeClickAction(Action action)
        {
            // Attaching is skipped when the subclass provides no action button.
            if (ActionButton != null)
                ActionButton.Clicked += _clickAction;
        }

        protected virtual void UnSubscribeClickAction(Action action)
        {
            if (ActionButton != null)
                ActionButton.Clicked -= _clickAction;
        }

        /// <summary>
        /// Empty by default; subclasses override the idle hooks to animate.
        /// </summary>
        public virtual void StartIdleState()
        {
            
        }

        public virtual void StopIdleState()
        {
            
        }
    }
}
