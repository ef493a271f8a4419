/*
 * Hosts a swipeable bonus tooltip made of a dim layer, a tooltip node with a masked item area, a
 * row of paging dots, and a swipe area whose touches are passed on. Outside code fills ItemsHolder
 * and DotsHolder, subscribes to OnTouchEvent and reads ViewportWidth for the size of the visible
 * area. The Dim_ and Tooltip_ methods post events to the two state machines.
 */
using System;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource(@"Palace/UiComponents/bonusTooltip.object")]
    public class PalaceTimeBonusTooltipUiControl : UiControl
    {
        public PalaceTimeBonusTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected ControlNode _dim;
        protected ControlNode _tooltip;
        protected MaskTextureNode _maskHolder;
        protected LinearLayoutGroupNode _holderPaging;
        protected WidgetNode _swipeArea;
        protected RenderStatesNode _layoutHolder;
        protected LinearLayoutGroupNode _itemHolderLayout;

        public LinearLayoutGroupNode ItemsHolder => _itemHolderLayout;
        public LinearLayoutGroupNode DotsHolder => _holderPaging;

        /// <summary>
        /// Width of the layout holder's bounding rectangle. The item layout sits inside this
        /// holder, and the holder sits inside the mask node, so this is the width of the area the
        /// items are seen through.
        /// </summary>
        public int ViewportWidth => _layoutHolder.BoundingRect.Width;

        public event Action<AbstractTouchEvent> OnTouchEvent;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Drops the sender and forwards only the touch event; with no subscribers the touch is
            // ignored here.
            _swipeArea.TouchEvent += (w, e) => { OnTouchEvent?.Invoke(e); };
        }

        /// <summary>
        /// Checks the tooltip's current state against the id "hidden". Sending "hide" through
        /// Tooltip_Hide makes this true only if the scene's machine ends up in the state with that
        /// id.
        /// </summary>
        public bool IsHidden => _tooltip.IsInState(States.Hidden);

        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>(@"dim");
            _tooltip = _dim.FindById<ControlNode>(@"tooltip");
            _maskHolder = _tooltip.FindById<MaskTextureNode>(@"maskHolder");
            _holderPaging = _tooltip.FindById<LinearLayoutGroupNode>(@"holderPaging");
            _swipeArea = _tooltip.FindById<WidgetNode>(@"swipeArea");
            _layoutHolder = _maskHolder.FindById<RenderStatesNode>(@"layoutHolder");
            _itemHolderLayout = _layoutHolder.FindById<LinearLayoutGroupNode>(@"itemHolderLayout");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Default = "default";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Hidden = "hidden";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        public void Dim_Default()
        {
            _dim.StateMachine.SendEvent("default");
        }

        public void Dim_On()
        {
            _dim.StateMachine.SendEvent("on");
        }

        public void Dim_Off()
        {
            _dim.StateMachine.SendEvent("off");
        }

        public void Dim_Dimmed()
        {
            _dim.StateMachine.SendEvent("dimmed");
        }

        public void Tooltip_Hidden()
        {
            _tooltip.StateMachine.SendEvent("hidden");
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent("show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent("hide");
        }
    }
}
