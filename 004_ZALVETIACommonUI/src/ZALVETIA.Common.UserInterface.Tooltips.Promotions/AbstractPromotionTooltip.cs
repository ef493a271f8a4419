/*
 * A promotion tooltip that keeps a current state name from matching PromotionTooltipEvent messages
 * and posts it to its states node on Show or on updates while shown. Show also lays a touch widget
 * over the whole parent scene, drawn above its siblings; any touch there calls Hide, which removes
 * the widget and posts the hide state. Initialize resolves the states node; before it runs, posts
 * fall back to the tooltip's own node.
 */
using ZALVETIA.Common.Model.Promotions;
using ZALVETIA.Common.Model.Tooltip;
using ZALVETIA.Common.UserInterface.Tooltips.Abstract;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace ZALVETIA.Common.UserInterface.Tooltips.Promotions
{
    /// <summary>
    /// A promotion's tooltip: it shows the state that the promotion button's click sent (PromotionTooltipEvent of its
    /// type) in its states container, and hides at a touch anywhere on its parent scene while shown.
    /// </summary>
    public abstract class AbstractPromotionTooltip : PromotionTooltipBase
    {
        protected const string EmptyState = "empty";
        private const string HideState = "hide";

        /// <summary>
        /// Null or empty means the tooltip's own node holds the states.
        /// </summary>
        private readonly string _statesContainerId;
        private WidgetNode _touchHook;

        protected string _currentState = EmptyState;

        protected AbstractPromotionTooltip(PromotionTooltipType tooltipType, IEventAggregator eventAggregator, ControlNode controlNode,
            ContainerNode parentScene, string statesContainer = null)
            : base(tooltipType, eventAggregator, controlNode, parentScene)
        {
            _statesContainerId = statesContainer;
        }

        /// <summary>The node whose states show the promotion (the tooltip's own node when no container is named).</summary>
        protected ControlNode StatesContainer { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            // An id that the search does not find also falls back to the tooltip's own node.
            StatesContainer = string.IsNullOrEmpty(_statesContainerId)
                ? ControlNode
                : ControlNode.BfSearch<ControlNode>(_statesContainerId) ?? ControlNode;
        }

        public override void Show()
        {
            base.Show();
            SetActiveState();
            AddTouchHook();
        }

        public override void Update<TMessageType>(TMessageType message)
        {
            // Events for another tooltip type are ignored; a matching state is stored even while
            // hidden, so the next Show posts it.
            if (message is PromotionTooltipEvent promotionEvent && promotionEvent.TooltipType == TooltipType)
            {
                // Example: a State of null or "" becomes "empty"; any other value is kept as sent.
                _currentState = string.IsNullOrEmpty(promotionEvent.State) ? EmptyState : promotionEvent.State;
                if (IsShown)
                {
                    SetActiveState();
                }
            }
        }

        protected virtual void SetActiveState()
        {
            (StatesContainer ?? ControlNode).PostStateMachineEvent(_currentState);
        }

        /// <summary>A touch anywhere on the parent scene hides the tooltip.</summary>
        protected virtual void AddTouchHook()
        {
            // Dropping any earlier widget first keeps repeated Show calls from stacking widgets on
            // the parent.
            RemoveTouchHook();
            _touchHook = new WidgetNode(ParentScene.Game) { TouchableArea = ParentScene.BoundingRect, DrawOrder = int.MaxValue };
            _touchHook.TouchEvent += OnTouchHookTouched;
            ParentScene.AddChild(_touchHook);
        }

        protected override void OnHide()
        {
            RemoveTouchHook();
            // Hide clears IsShown only after OnHide, so the hide state is posted just when the
            // tooltip was shown; a second Hide posts nothing.
            if (IsShown)
            {
                (StatesContainer ?? ControlNode).PostStateMachineEvent(HideState);
            }
        }

        public override void Dispose()
        {
            RemoveTouchHook();
            base.Dispose();
        }

        private void OnTouchHookTouched(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            Hide();
        }

        private void RemoveTouchHook()
        {
            if (_touchHook == null)
            {
                return;
            }

            _touchHook.TouchEvent -= OnTouchHookTouched;
            ParentScene.RemoveChild(_touchHook);
            _touchHook = null;
        }
    }
}
