/*
 * Wraps one page-indicator dot: a bounds layout element holding a button whose state machine is
 * switched between "up", "off" and "on". The layout element is exposed as BoundsLayout so a group
 * control can move it into its own indicator row.
 */
using Monosyne.Content;
using Monosyne.Content.Graphs.V3.V3.Object.Node;
using Monosyne.Content.Graphs.V3.V3.Object.Node.Ui.Button;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.States;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Panels.Mca
{
    [NotUniquePerMoment(10)]
    [SceneResource("Panels/MCA/sceneBannerIndicatorFace.object")]
    public class FaceLiftIndicatorUiControl : UiControl
    {
        protected BoundsLayoutElementNode _nodeContainer;
        protected ButtonNode _indicatorFace;
        /// <summary>
        /// Null until InitializeComponents has run.
        /// </summary>
        public BoundsLayoutElementNode BoundsLayout => _nodeContainer;

        public FaceLiftIndicatorUiControl(AbstractNode node) : base(node)
        {
        }

        public void IndicatorFace_Up() => this._indicatorFace.StateMachine.SendEvent("up");
        public void IndicatorFace_Off() => this._indicatorFace.StateMachine.SendEvent("off");
        public void IndicatorFace_On() => this._indicatorFace.StateMachine.SendEvent("on");
        
        protected override void InitializeComponents()
        {
            // IndicatorFace is searched inside NodeContainer, so NodeContainer must be found
            // first.
            this._nodeContainer = this._sceneObject.FindById<BoundsLayoutElementNode>("NodeContainer");
            this._indicatorFace = this._nodeContainer.FindById<ButtonNode>("IndicatorFace");
            base.InitializeComponents();
        }
        public static class States
        {
            public const string Up = "up";
            public const string Off = "off";
            public const string On = "on";
        }
    }
}
