/*
 * Static helpers for scene nodes: wiring press and long-press handlers on buttons, and
 * horizontally positioning scenes against the shared CoordinateSystem rectangle. They also find
 * sound player nodes, measure node extents and check that a state id exists in a control's state
 * machine. CoordinateSystem is set from outside and must be assigned before the positioning
 * helpers run.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;

namespace Slots.Common.Utils.Machines
{
    public static class  UtilsV3
    {
        public static Rectangle CoordinateSystem { get; set; }

        /// <summary>
        /// A long touch runs longPress and then sends a CancelTouchEvent for the same touch back to
        /// the sender node. An ordinary click runs press.
        /// </summary>
        public static void AddBtnPressHandlers(ButtonNode btn, Action longPress, Action press)
        {

            btn.TouchEvent += (o, e) =>
            {
                e.FilterEvent<LongTouchEvent>(() =>
                {
                    longPress();
                    o.SendEvent(new CancelTouchEvent(e.Touch));
                });

            };

            btn.Clicked += () =>
            {
                press();
            };
        }

        /// <summary>
        /// Waits the given number of milliseconds. It then runs act only if the token has not been
        /// cancelled and the optional disposable has not been disposed in the meantime.
        /// </summary>
        private static async Task RunAction(int longPressDuration, CancellationToken cancellation, Action act, IDisposableExt disposableReference)
        {
            await Task.Delay(longPressDuration);

            if (cancellation.IsCancellationRequested || (disposableReference != null && disposableReference.IsDisposed) )
            {
                return;
            }
            act();
        }

        public static AbstractNode CenterScene(AbstractNode scene, Game game)
        {
            var oldScenePosition = scene.TransformModel.Position;
            // A scene whose own bounding width is zero or less is measured by its first child
            // instead.
            var sceneWidth = scene.BoundingRect.Width > 0 ? scene.BoundingRect.Width : scene.Children[0].BoundingRect.Width;
            // X is set so the scene sits centered in CoordinateSystem, and Y is kept. For example,
            // width 1000, X 0 and scene width 800 give (1000 - 800) * 0.5 + 0 = 100.
            scene.TransformModel.Position = new Vector2D( (CoordinateSystem.Width- sceneWidth)*0.5f+CoordinateSystem.X, scene.TransformModel.Position.Y);
            // A positive origin is shifted by the same amount as the position. For example, moving
            // from X 40 to 100 raises origin X by 60.
            if (scene.TransformModel.Origin.X > 0)
            {
                scene.TransformModel.Origin = new Vector2D(scene.TransformModel.Origin.X + scene.TransformModel.Position.X - oldScenePosition.X,
                    scene.TransformModel.Origin.Y);

            }

            return scene;
        }

        public static AbstractNode CenterLayoutScene(this AbstractNode scene, Game game)
        {
            // Only X changes, to half of CoordinateSystem.X; an X of -200 gives -100.
            scene.TransformModel.Position = new Vector2D(CoordinateSystem.X *0.5f, scene.TransformModel.Position.Y);
            return scene;
        }

        /// <summary>
        /// Returns the node itself if it is a sound player, else its first child if that is one,
        /// else null. A null container also gives null.
        /// </summary>
        public static SoundPlayerNode GetSound(this AbstractNode container)
        {
            if (container == null)
            {
                return null;
            }

            if (container is SoundPlayerNode sound)
            {
                return sound;
            }
            return container.Children.FirstOrDefault() as SoundPlayerNode;
        }

        /// <summary>
        /// A null result from the id lookup also ends as null, through GetSound's null check.
        /// </summary>
        public static SoundPlayerNode FindSound(this AbstractNode scene, string id)
        {
            return scene.FindById<AbstractNode>(id).GetSound();
        }

        public static Size GetNodeSize(AbstractNode node)
        {
            // The extent is position plus the bounding rectangle's far edge, truncated to int. For
            // example, PositionX 10.7 and Right 20 give a width of 30.
            return new Size((int)(node.TransformModel.PositionX + node.BoundingRect.Right()), (int)(node.TransformModel.PositionY + node.BoundingRect.Bottom()));
        }

        /// <summary>
        /// Recursively takes the largest width and height over the node and all its descendants.
        /// Results are combined by maximum, not by sum, and each child is measured from its own
        /// position values.
        /// </summary>
        public static Size GetNodeFullSize(AbstractNode node)
        {
            var size = GetNodeSize(node);
            foreach (var child in node.Children)
            {
                var childSize = GetNodeFullSize(child);
                size.Width = Math.Max(size.Width, childSize.Width);
                size.Height = Math.Max(size.Height, childSize.Height);
            }
            return size;
        }

        public static void VerifyStateMachineState(this ControlNode node, string stateId)
        {
            // A missing state machine counts the same as a missing state. The check only breaks
            // into an attached debugger and does nothing otherwise.
            var stateMachineState = node.StateMachine?.FindStateById(stateId);
            if (stateMachineState == null)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }
    }
}
