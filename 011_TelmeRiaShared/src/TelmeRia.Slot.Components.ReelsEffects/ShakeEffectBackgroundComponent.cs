/*
 * Shakes the slot scene, or a named container within it, as a reels effect. Initialize picks the
 * node and records its rest position. Each GetEffectAction builds a sequence that nudges the node
 * by a random offset, holds for one frequency period and snaps it back, repeating this
 * animationTime / frequency times, and then restores the rest position once more at the end.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Models;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReelsEffects
{
    internal class ShakeEffectBackgroundComponent : SlotComponent, IReelsEffect
    {
        private readonly Random _rnd = new Random();
        private AbstractNode _scene;
        private Vector2D _scenePosition;
        private readonly int _frequency;
        private readonly int _animationCount;
        private readonly int _maxOffset;
        private readonly string _shakeContainerName;

        public ShakeEffectBackgroundComponent( int frequency, int animationTime, int maxOffset, string shakeContainerName  = null )
        {
            _frequency = frequency;
            // This is integer division: an animationTime of 500 and a frequency of 120 give 4
            // shakes, about 480 ms of holds in total; a frequency of 0 throws
            // DivideByZeroException.
            _animationCount = animationTime / _frequency;
            _maxOffset = maxOffset;
            _shakeContainerName = shakeContainerName;
        }

        public override void Initialize()
        {
            base.Initialize();
            // A null or empty container name shakes the whole slot scene.
            _scene = string.IsNullOrEmpty( _shakeContainerName ) ? MachineEnvironment.SlotScene : MachineEnvironment.SlotScene.FindById( _shakeContainerName );
            _scenePosition = _scene.TransformModel.Position;
        }

        public AbstractIntervalAction GetEffectAction()
        {
            var items = new List<AbstractIntervalAction>();
            var transform = _scene.TransformModel;
            for ( int i = 0; i < _animationCount; i++ )
            {
                items.Add( new FuncIntervalAction( () =>
                {
                    // The offsets are added to the current position, and Random.Next excludes its
                    // upper bound, so each axis shifts by 0 to maxOffset - 1, always a
                    // non-negative amount; a maxOffset of 0 produces no movement.
                    transform.Position = new Vector2D( transform.Position.X + _rnd.Next( 0, _maxOffset ), transform.Position.Y + _rnd.Next( 0, _maxOffset ) );
                }, true ) );
                items.Add( new EmptyIntervalAction( _frequency ) );
                items.Add( new FuncIntervalAction( () =>
                {
                    transform.Position = _scenePosition;
                }, true ) );
            }

            // This final reset leaves the node at its rest position even when the shake count is
            // zero.
            items.Add( new FuncIntervalAction( () =>
            {
                transform.Position = _scenePosition;
            }, true ) );

            return new SequenceInterval( items );
        }
    }

}
