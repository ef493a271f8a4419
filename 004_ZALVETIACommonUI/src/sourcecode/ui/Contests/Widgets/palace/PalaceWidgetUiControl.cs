/*
 * Wraps the palace widget in the sidebar. It looks up its nodes by id, exposes the widget and
 * toaster holders as containers, reports its height from a sizing node, and turns button clicks
 * into the OnWidgetClicked event.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Palace
{
    /// <summary>
    /// Узел контрола палаццо виджета
    /// </summary>
    [SceneResource("WidgetSidebar/Widgets/PalaceWidgetGame.object", AsyncStates.NoneSync)]
    public class PalaceWidgetUiControl : WidgetUiControlBase
    {
        /// <summary>
        /// Its bounding rectangle height is returned as WidgetHeight.
        /// </summary>
        protected ControlNode _heightWidget;
        protected ControlNode _palaceToasterHolder;
        protected ControlNode _palaceWidgetHolder;
        protected ButtonNode _palaceWidgetBtn;

        #region Ивенты

        /// <summary>
        /// Raised when PalaceWidgetBtn is clicked. With no subscribers, the click does nothing.
        /// </summary>
        public event Action OnWidgetClicked;

        #endregion

        #region Холдеры

        /// <summary>
        /// Узел контейнера виджета пала
        /// </summary>
        public ContainerNode Holder => _palaceWidgetHolder;

        /// <summary>
        /// Холдер флай тоастера
        /// </summary>
        public ContainerNode ToasterHolder => _palaceToasterHolder;

        #endregion

        #region PartOfUi

        /// <summary>
        /// Read each time it is accessed, so it follows the node's current bounds.
        /// </summary>
        public override int WidgetHeight => _heightWidget.BoundingRect.Height;

        #endregion

        public PalaceWidgetUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _palaceWidgetBtn.Clicked += () => { OnWidgetClicked?.Invoke(); };
        }

        #region StateMachineMethods

        public void PalaceWidgetBtn_Up()
        {
            // Uses this class's own States.Up rather than the progress control's constants.
            _palaceWidgetBtn.StateMachine.SendEvent<string>(States.Up);
        }

        #endregion

        #region IDs

        protected override void InitializeComponents()
        {
            _heightWidget = _sceneObject.FindById<ControlNode>("heightWidget");
            _palaceToasterHolder = _sceneObject.FindById<ControlNode>("palaceToasterHolder");
            // Ids here start with a capital letter, unlike heightWidget and palaceToasterHolder.
            _palaceWidgetHolder = _sceneObject.FindById<ControlNode>("PalaceWidgetHolder");
            _palaceWidgetBtn = _sceneObject.FindById<ButtonNode>("PalaceWidgetBtn");
            
            base.InitializeComponents();
        }

        /// <summary>
        /// The only event name that PalaceWidgetBtn_Up sends.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
        }

        #endregion
    }
}
