/*
 * Pools fly-object nodes and plays a flight for each one. The node appears at a symbol's grid
 * position, turns to face the target, and plays its "show" animation while moving linearly to the
 * target, with a blink action at the halfway point. StartFlying takes a node from the pool,
 * creating one if the pool is empty, and hands the action to a shared activator provider. When the
 * action is done the node is hidden and put back. Subclasses can override the animation, duration,
 * move, position, rotation and blink steps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot125
{
    internal class Slot125FlyingObjectActivatorBase
    {
        private readonly Slot125ActionActivatorProvider _actionActivatorProvider;
        /// <summary>
        /// Stack-based pool. It starts with three nodes, grows by one on demand and never shrinks.
        /// </summary>
        private readonly Stack<ControlNode> _availableFlyObjects = new Stack<ControlNode>();
        private readonly ReadOnlyCollection<ReelEngine> _reelEngines;
        private readonly IResourceFactory _resourceFactory;
        private readonly string _flyObjectName;

        protected readonly ContainerNode FlyHolder;
        protected readonly AbstractNode FlyTarget;
        
        /// <summary>
        /// Milliseconds cut from the animation length to get the move duration, so the move ends
        /// early. A 1200 ms animation with 300 gives a 900 ms move; 0 makes both end together.
        /// </summary>
        protected virtual int DurationAnimationInTargetPosition => 0;
        
        public Slot125FlyingObjectActivatorBase(AbstractNode scene, 
            Game game,
            IResourceFactory resourceFactory,
            ReadOnlyCollection<ReelEngine> reelEngines,
            string flyObjectName, 
            string flyHolderName = "fly_holder",
            string flyTargetName = "fly_target")
        {
            _reelEngines = reelEngines;
            _resourceFactory = resourceFactory;
            FlyHolder = scene.FindById<ContainerNode>(flyHolderName);
            FlyTarget = scene.FindById<AbstractNode>(flyTargetName);
            _flyObjectName = flyObjectName;
            _actionActivatorProvider = new Slot125ActionActivatorProvider(game.FramePulse);
            CreateFlyObjects(3);
        }

        public void Stop()
        {
            _actionActivatorProvider.Stop();
        }

        public void Pause(bool paused)
        {
            _actionActivatorProvider.Pause(paused);
        }

        public void StartFlying(int engineIndex, int reelIndex, int lineIndex, 
            Action<ControlNode> onFlyStarted = null,
            Action onFlyEnded = null)
        {
            var flyObject = GetFlyObject();
            var flyAction = GetFlyAction(flyObject, engineIndex, reelIndex, lineIndex);
            flyAction.Beginning += () => onFlyStarted?.Invoke(flyObject);
            // The node goes back to the pool before onFlyEnded runs, so the callback can start
            // another flight with it.
            flyAction.Done += () =>
            {
                ReturnFlyObject(flyObject);
                onFlyEnded?.Invoke();
            };
            
            _actionActivatorProvider.StartAction(flyAction);
        }

        protected ControlNode GetFlyObject()
        {
            if (_availableFlyObjects.Count == 0)
            {
                CreateFlyObjects(1);
            }

            return _availableFlyObjects.Pop();
        }
        
        private void CreateFlyObjects(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // The loaded resource is cast to ControlNode, attached to the holder and kept
                // hidden until a flight shows it.
                var flyObject = _resourceFactory.Load<AbstractNode>(_flyObjectName);
                _availableFlyObjects.Push((ControlNode)flyObject);
                FlyHolder.AddChild(flyObject);
                flyObject.Hidden = true;
            }
        }
        
        protected void ReturnFlyObject(ControlNode flyObject)
        {
            flyObject.Hidden = true;
            _availableFlyObjects.Push(flyObject);
        }

        protected virtual AbstractIntervalAction GetBlinkAction()
        {
            return new EmptyIntervalAction(0f);
        }

        protected virtual AbstractIntervalAction GetFlyAction(ControlNode flyObject,
            int engineIndex, int reelIndex, int lineIndex)
        {
            var animation = GetFlyAnimation(flyObject, engineIndex, reelIndex, lineIndex);
            var animDuration = GetFlyDuration(animation, flyObject, engineIndex, reelIndex, lineIndex);
            var move = GetMoveAnim(flyObject, animDuration, engineIndex, reelIndex, lineIndex);
            // Runs first in the series. Position and angle are computed when the flight begins,
            // and the angle is taken after the new position is assigned.
            var set = new FuncIntervalAction(
                () =>
                {
                    flyObject.Hidden = false;
                    flyObject.TransformModel.Position = GetPosition(flyObject, engineIndex, reelIndex, lineIndex);
                    flyObject.TransformModel.Angle = GetRotation(flyObject, engineIndex, reelIndex, lineIndex);
                }, true);
            // The animation and the move run together while a delay of half the move duration
            // leads into the blink; a 900 ms move blinks at 450 ms.
            var summary = new ParallelInterval(
                animation,
                move,
                new SequenceInterval(
                    new DelayAction(animDuration / 2),
                    GetBlinkAction()
                )
            );

            return new SeriesAction(
                set,
                summary
            );
        }

        protected virtual int GetFlyDuration(AbstractIntervalAction animation, ControlNode flyObject,
            int engineIndex, int reelIndex, int lineIndex)
        {
            // The int cast drops any fractional milliseconds.
            return (int)(animation.DurationInMilliseconds - DurationAnimationInTargetPosition);
        }

        protected virtual AbstractIntervalAction GetFlyAnimation(ControlNode flyObject,
            int engineIndex, int reelIndex, int lineIndex)
        {
            return flyObject.GetAnimation("show");
        }

        protected virtual AbstractIntervalAction GetMoveAnim(ControlNode flyObject, int animDuration,
            int engineIndex, int reelIndex, int lineIndex)
        {
            var moveAction = new MoveToObject(flyObject, FlyTarget);
            moveAction.DurationInMilliseconds = animDuration;
            return moveAction.WithInterpolateFunction(Vector2D.LinearInterpolation);
        }

        protected virtual Vector2D GetPosition(ControlNode flyObject,
            int engineIndex, int reelIndex, int lineIndex)
        {
            var symbolSize = _reelEngines[engineIndex].ReelConfig.SymbolSize;
            return new Vector2D(symbolSize.X * reelIndex, symbolSize.Y * lineIndex);
        }

        /// <summary>
        /// The start and target world positions are mapped into the holder's space. The angle of
        /// the vector between them is returned with 90 degrees added.
        /// </summary>
        protected virtual float GetRotation(ControlNode flyObject,
            int engineIndex, int reelIndex, int lineIndex)
        {
            var flyTransform = flyObject.CalculateTransformModel();
            var startPosition = FlyHolder.TransformModel.InvertTransformVector(ref flyTransform.WorldTransform.Position);
            var direction = FlyHolder.TransformModel.InvertTransformVector(ref FlyTarget.TransformModel.WorldTransform.Position) - startPosition;
            return (float)GetAngleTrig(direction) + 90f;
        }

        /// <summary>
        /// Returns the vector's angle in degrees within [0, 360) measured from the positive X axis.
        /// Axis-aligned vectors are handled first, so no division by zero occurs. (-1, 1) gives 180
        /// - 45 = 135 and (1, -1) gives 360 - 45 = 315.
        /// </summary>
        protected double GetAngleTrig(Vector2D vec)
        {
            if (vec.X == 0f)
            {
                return vec.Y < 0f ? 270 : 90;
            }

            if (vec.Y == 0f)
            {
                return vec.X < 0f ? 180 : 0;
            }

            if (vec.Y > 0f)
            {
                return vec.X > 0f
                    ? MathHelper.ToDegrees((float)Math.Atan(vec.Y / vec.X))
                    : 180d - MathHelper.ToDegrees((float)Math.Atan(vec.Y / -vec.X));
            }

            return vec.X > 0f
                ? 360d - MathHelper.ToDegrees((float)Math.Atan(-vec.Y / vec.X))
                : 180d + MathHelper.ToDegrees((float)Math.Atan(-vec.Y / -vec.X));
        }
    }
}
