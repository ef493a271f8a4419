/*
 * Plays a named animation on the cached reel entity showing one chosen icon index; Start and Stop
 * ignore calls for any other icon. Start stops the entity it last animated before animating a new
 * one, so this activator runs at most one animation at a time, and Stop clears that memory.
 * Durations come from the icon model.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    class Slot94AnticipateIconActivator : IReelAnimationActivator
    {
        private readonly GameEnvironment _gameEnvironment;
        private readonly string _animationName;
        private readonly int _currentIconIndex;
        private readonly int _countRows;
        /// <summary>
        /// Last Start call that passed the icon filter; null when nothing is playing, so Start
        /// knows whether an earlier animation must be stopped first.
        /// </summary>
        private IReelActivatorParameters _previousParameters;

        public ReelEngine Engine { get; set; }

        public Slot94AnticipateIconActivator(int currentIconIndex, GameEnvironment gameEnvironment, string animationName)
        {
            _currentIconIndex = currentIconIndex;
            _gameEnvironment = gameEnvironment;
            _animationName = animationName;
            // Row count is copied once at construction, so later reel config changes are not seen.
            _countRows = _gameEnvironment.ReelConfig.LineCount;
        }

        public void Deinitialize()
        {
        }

        public void Start(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            if (iconIndex != _currentIconIndex)
                return;

            var parameters = new ReelActivatorParameters(reelNumber, iconPosition, iconIndex, animationNumber);
            // For example, Start on reel 2 and then on reel 4 stops reel 2's animation before reel
            // 4's begins.
            if (_previousParameters != null)
                Stop(_previousParameters.ReelNumber, _previousParameters.IconPosition, _previousParameters.IconIndex, _previousParameters.AnimationNumber);
            
            var entity = _gameEnvironment.ReelEngine.EntityCache[parameters.ReelNumber, parameters.IconPosition];
            // A cache slot can be empty; then nothing plays, but the parameters are still
            // remembered.
            if (entity != null)
            {
                _gameEnvironment.ReelEngine.StartAnimation(entity, _animationName);
            }
            
            _previousParameters = parameters;
        }

        public void Stop(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            if (iconIndex != _currentIconIndex)
                return;
            
            for (int i = 0; i < _countRows; i++)
            {
                var entity = _gameEnvironment.ReelEngine.EntityCache[reelNumber, iconPosition];
                if (entity != null)
                {
                    _gameEnvironment.ReelEngine.StopAnimation(entity, _animationName);
                }
            }

            _previousParameters = null;
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            // Unlike Start and Stop, this does not filter by icon index; a missing icon or
            // animation yields 0 milliseconds.
            var anim = _gameEnvironment.IconModel.Icon(iconIndex, true, reelNumber)?.GetAnimation(_animationName);
            return anim == null ? 0 : anim.DurationInMilliseconds;
        }
    }
}
