/*
 * Slides a left and a right wall, each with a matching effect node, toward given X positions and
 * then runs a completion callback. The constructor works out a step size for each wall from its
 * current world position. Start gives the activator a per-frame function, and that function moves
 * the nodes until both walls are past their targets.
 */
using Monosyne.Actions;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using JetBrains.Annotations;
using System;

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    public class CoinDozerWallsAnimation
    {
        //Private members
        
        private const float SpeedDefault = 59.8f;
        
        private ContainerNode _leftWallHolder;
        private ContainerNode _rightWallHolder;
        private RenderStatesNode _leftEffect;
        private RenderStatesNode _rightEffect;
        private Action _wallStatesExtendedStatic;
        private ActionActivator _activator;
        
        private float _leftEndPosition;
        private float _rightEndPosition;
        private float _speedForLeftWall;
        private float _speedForRightWall;

        //Constructors
        public CoinDozerWallsAnimation([NotNull] Monosyne.IFramePulse framePulse, [NotNull] ContainerNode leftWallHolder, [NotNull] ContainerNode rightWallHolder,
            [NotNull] RenderStatesNode leftEffect, [NotNull] RenderStatesNode rightEffect, float leftPositionX, float rightPositionX, Action wallStatesExtendedStatic)
        {
            _leftWallHolder = leftWallHolder;
            _rightWallHolder = rightWallHolder;

            _leftEffect = leftEffect;
            _rightEffect = rightEffect;
            
            _wallStatesExtendedStatic  = wallStatesExtendedStatic;
            _activator = new ActionActivator(framePulse);
            
            _leftEndPosition = leftPositionX;
            _rightEndPosition = rightPositionX;
            // Dividing the distance by SpeedDefault gives the step for each tick. For example, a
            // left wall at X 0 heading to 119.6 steps 2 per tick. Because it keeps moving while X
            // is at or below the target, it stops after 60 ticks at 120, slightly past the target.
            _speedForLeftWall = (_leftEndPosition - _leftWallHolder.TransformModel.WorldTransform.Position.X) / SpeedDefault;
            _speedForRightWall = (_rightWallHolder.TransformModel.WorldTransform.Position.X - _rightEndPosition) / SpeedDefault;
        }
        
        //Действия
        public void Start()
        {
            StartMovement();
        }
        
        private void StartMovement()
        {
            _activator.Action = new ConditionalFuncAction(MovePusherAction);
            _activator.Start();
        }
        
        private bool MovePusherAction(float arg1, float arg2)
        {
            bool rightDone = true, leftDone = true;
            
            if (_leftWallHolder.TransformModel.WorldTransform.Position.X <= _leftEndPosition)
            {
                _leftWallHolder.TransformModel.PositionX +=  _speedForLeftWall;
                // The effect node gets the same step so it stays lined up with its wall; positions
                // are tested in world space but changed in local space.
                _leftEffect.TransformModel.PositionX +=  _speedForLeftWall;
                rightDone = false;
            }
            
            if (_rightWallHolder.TransformModel.WorldTransform.Position.X >= _rightEndPosition)
            {
                _rightWallHolder.TransformModel.PositionX -=  _speedForRightWall;
                _rightEffect.TransformModel.PositionX -=  _speedForRightWall;
                leftDone = false;
            }

            // Completion needs both walls to have skipped their move in the same tick; the
            // callback may be null.
            if (rightDone & leftDone)
            {
                _wallStatesExtendedStatic?.Invoke();
            }
            
            return rightDone & leftDone;
        }
    }
}
