/*
 * A layout element control for an item appearing in the XBlast progression panel.
 * InitializeComponents finds the progress animation node, the item_big colour correction node
 * under it, and the icon holder under that. The order matters, since each lookup searches the node
 * found before it. InitProgressIcon adds a given web image to the holder, and the
 * ProgressUpdatedAnimation methods switch the animation's state machine between off and on.
 */
namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.XBlast
{
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Events;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Slots.Common;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using System;
    using Slots.Common.Helpers;
    using Slots.Common.Models;
    using Monosyne;
    using Monosyne.Utils;
    using XLog;
    using Monosyne.Fsm;

    [SceneResource("XBlast/XBlastProgressionPanel2/itemAppear.object")]
    public class XBlastItemAppearUiControl : LayoutElementUiControl
    {
        public static class States
        {
            public const String Off      = "off";
            public const String On       = "on";
        }

        protected ControlNode           _progressUpdatedAnimation;
        protected ColorCorrectionNode   _item_big;
        protected ContainerNode         _blastIconHolder;

        /// <summary>
        /// The root has to be a bounds layout element node, which is passed on to the layout
        /// element base.
        /// </summary>
        public XBlastItemAppearUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) {}

        /// <summary>
        /// Adds another child on each call and removes nothing, so a second call leaves two icons
        /// in the holder.
        /// </summary>
        public void InitProgressIcon(WebImageNode renderTargetIcon)
        {
            _blastIconHolder.AddChild(renderTargetIcon);
        }

        public void ProgressUpdatedAnimation_Off()
        {
            _progressUpdatedAnimation.StateMachine.SendEvent(States.Off);
        }

        public void ProgressUpdatedAnimation_On()
        {
            _progressUpdatedAnimation.StateMachine.SendEvent(States.On);
        }

        protected override void InitializeComponents()
        {
            _progressUpdatedAnimation       = _sceneObject.FindById<ControlNode>("progressUpdatedAnimation");
            _item_big                       = _progressUpdatedAnimation.FindById<ColorCorrectionNode>("item_big");
            _blastIconHolder                = _item_big.FindById<ContainerNode>("blastIconHolder");
            base.InitializeComponents();
        }
    }
}
