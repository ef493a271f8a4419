/*
 * Controls the flying-items animation element of the widget sidebar, sending hide, shaking and
 * explosion events to one state machine either at once or as posts that return a task, and exposes
 * the icon placeholder so callers can put an image into the flying item.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Events;
using Monosyne.Scene.V3.Layout;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;
using Slots.Common.Models;
using Monosyne.Renderers;
using ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Tournaments;
using Monosyne.Content;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar
{
    [SceneResource("WidgetSidebar/FlyingAnimations/flyingItems.object")]
    public class WidgetFlyingAnimationsUiControl : LayoutElementUiControl
    {
        public static class States
        {
            public const String Hide             = "hide";
            public const String Shaking          = "shaking";
            public const String Explosion        = "explosion";
        }

        protected ControlNode           _flyingItems;
        protected ContainerNode         _iconPlaceholder;
        protected BitmapTextNode        _titleTxt;
        protected RenderStatesNode      _from_txt;
        protected BitmapTextNode        _underTxt;

        /// <summary>
        /// Callers fill this placeholder with the image for the flying item; it is found under
        /// flyingItems.
        /// </summary>
        public ContainerNode ImageContainer => _iconPlaceholder;

        public WidgetFlyingAnimationsUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) {}

        /// <summary>
        /// Posts the explosion event through PostStateMachineEventAsync with the caller's token and
        /// returns its task for the caller to await; the FlyingItems_ methods below send the same
        /// events without a task.
        /// </summary>
        public Task ShowExplosionAnimationAsync(CancellationToken cancellationToken)
        {
            return _flyingItems.PostStateMachineEventAsync(States.Explosion, cancellationToken);
        }

        /// <summary>
        /// The full animation is the shaking event sent as a post, not a separate state.
        /// </summary>
        public Task ShowFullAnimationAsync(CancellationToken cancellationToken)
        {
            return _flyingItems.PostStateMachineEventAsync(States.Shaking, cancellationToken);
        }

        public void FlyingItems_Hide()
        {
            _flyingItems.StateMachine.SendEvent(States.Hide);
        }

        public void FlyingItems_Shaking()
        {
            _flyingItems.StateMachine.SendEvent(States.Shaking);
        }

        public void FlyingItems_Explosion()
        {
            _flyingItems.StateMachine.SendEvent(States.Explosion);
        }

        /// <summary>
        /// underTxt is searched inside from_txt rather than flyingItems, so from_txt must be found
        /// before it.
        /// </summary>
        protected override void InitializeComponents() {
            _flyingItems                    = _sceneObject.FindById<ControlNode>("flyingItems");
            _iconPlaceholder                = _flyingItems.FindById<ContainerNode>("iconPlaceholder");
            _titleTxt                       = _flyingItems.FindById<BitmapTextNode>("titleTxt");
            _from_txt                       = _flyingItems.FindById<RenderStatesNode>("from_txt");
            _underTxt                       = _from_txt.FindById<BitmapTextNode>("underTxt");
            base.InitializeComponents();
        }
    }
}
