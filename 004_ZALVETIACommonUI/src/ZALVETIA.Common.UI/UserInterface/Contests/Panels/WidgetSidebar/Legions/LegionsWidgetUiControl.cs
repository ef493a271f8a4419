/*
 * Legions sidebar widget shell that resolves a sizing node and a content holder from
 * legions.object. WidgetHeight is read from heightWidget's bounding rectangle on every access, so
 * it follows layout changes, and WidgetHolder lets other controls fill the widget.
 */
using System;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Legions
{
    [SceneResource("WidgetSidebar/Widgets/legions.object", AsyncStates.Yes)]
    public class LegionsWidgetUiControl : WidgetUiControlBase
    {
        public event Action OnWidgetClick;

        public override int WidgetHeight => _heightWidget.BoundingRect.Height;

        protected ControlNode _heightWidget;
        protected ControlNode _widgetHolder;

        public ContainerNode WidgetHolder => _widgetHolder;

        public LegionsWidgetUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Both lookups search the whole scene object and are completed before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _heightWidget = _sceneObject.FindById<ControlNode>("heightWidget");
            _widgetHolder = _sceneObject.FindById<ControlNode>("widgetHolder");
            base.InitializeComponents();
        }
    }
}
