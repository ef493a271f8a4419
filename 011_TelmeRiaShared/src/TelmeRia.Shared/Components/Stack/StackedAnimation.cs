/*
 * Plays one scene animation per stack under a placeholder node. Start loads an object whose path
 * comes from the stack's icon and size, and adds it to the placeholder at the stack's first cell.
 * It then hooks a one-time handler on the exit of the object's "play" state. That handler removes
 * and disposes the object and raises AnimEnded. Start then posts "play" and raises AnimStarted.
 * Abort stops the state machine of each placeholder child that has one.
 */
using Slots.Common.Machines.Resources;
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Fsm;
using Slots.Common.API.Model.Machine;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using System.Threading;

namespace TelmeRia.Slot.Components.Stack
{
    internal class StackedAnimation : IDisposable
    {
        public event Action<Stack> AnimStarted;
        public event Action<Stack> AnimEnded;

        private Vector2D _iconBounds;
        private ContainerNode _placeholder;
        private readonly IResourceFactory _resourceFactory;
        
        /// <summary>
        /// Icon id 4 with size 3x2 gives "stacked_anim/icon_05_3x2.object". The id is shifted by
        /// one and padded to two digits.
        /// </summary>
        const string STACK_ANIM_PATH_FORMAT = "stacked_anim/icon_{0:D2}_{1}x{2}.object";
        const string ANIM_NAME = "play";

        public StackedAnimation(IResourceFactory resourceFactory, ContainerNode placeholder, Vector2D iconBounds)
        {
            _resourceFactory = resourceFactory;
            _placeholder = placeholder;
            _iconBounds = iconBounds;
        }

        protected virtual string GetStackAnimPath(int id, Size size)
        {
            return string.Format(STACK_ANIM_PATH_FORMAT, id + 1, size.Width, size.Height);
        }

        protected virtual ControlNode CreateStackedSceneObject(Stack stack)
        {
            // A missing resource or one that is not a ControlNode yields null, and Start then
            // returns false.
            var stackedObj = _resourceFactory.Load<AbstractNode>(GetStackAnimPath(stack.IconId, stack.Size)) as ControlNode;
            if (stackedObj == null)
                return null;

            _placeholder.AddChild(stackedObj);

            return stackedObj;
        }

        public bool Start(Stack stack)
        {
            if (_placeholder == null)
                return false;

            var stackedObj = CreateStackedSceneObject(stack);
            if (stackedObj == null)
                return false;

            // The pixel offset of the stack's first cell: symbol width times its column and symbol
            // height times its row.
            var placeholderPos = new Vector2D(_iconBounds.X * stack.FirstIconPos.Width, _iconBounds.Y * stack.FirstIconPos.Height);
            // The placeholder's world position, passed through the placeholder's inverse
            // transform, plus the cell offset.
            stackedObj.TransformModel.Position = _placeholder.TransformModel.InvertTransformVector(ref _placeholder.TransformModel.WorldTransform.Position) + placeholderPos;

            if (stackedObj.StateMachine == null)
                return false;

            var state = stackedObj.StateMachine.FindStateById(ANIM_NAME);
            // The handler runs once on the first exit from "play". It disposes the stacked object
            // and then reports the end.
            EventUtils.SubscribeFireOnceEvent((a) => state.Exited += a, (a) => state.Exited -= a,
                () => {
                    _placeholder.RemoveChild(stackedObj, ComponentRemoveMode.DisposeChild);
                    if (AnimEnded != null)
                    {
                        AnimEnded.Invoke(stack);
                    }
                });

            // Not awaited, so AnimStarted fires as soon as the event is posted, before the
            // animation plays out.
            stackedObj.PostStateMachineEventAsync(ANIM_NAME, CancellationToken.None);

            if (AnimStarted != null)
            {
                AnimStarted.Invoke(stack);
            }

            return true;
        }

        /// <summary>
        /// Stopping only touches ControlNode children that have a state machine.
        /// </summary>
        public void Abort()
        {
            if (_placeholder != null)
            {
                // Children are gathered into a separate list first, so the stopping loop does not
                // iterate the placeholder's Children directly.
                var stackedPictureObj = new List<ControlNode>();

                foreach (var child in _placeholder.Children)
                {
                    if (child != null)
                    {
                        var menuObject = child as ControlNode;
                        if (menuObject != null && menuObject.StateMachine != null)
                        {
                            stackedPictureObj.Add(menuObject);
                        }
                    }
                }

                for (int i = 0; i < stackedPictureObj.Count; i++)
                {
                    stackedPictureObj[i].StateMachine.Stop();
                }
            }
        }

        /// <summary>
        /// With the placeholder cleared, Start returns false and Abort does nothing. Only AnimEnded
        /// subscribers are dropped.
        /// </summary>
        public void Dispose()
        {
            _placeholder = null;
            AnimEnded = null;
        }
    }
}
