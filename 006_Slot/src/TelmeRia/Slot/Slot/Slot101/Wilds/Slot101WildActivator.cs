/*
 * Animation activator that handles only the configured wild icon id; calls for other icons return
 * without doing anything. Start first draws a static wild icon at each win position set through
 * SetWildsPositions, then clears that list so the icons are added only once, and then animates the
 * stopped entity. Stop halts that animation and clears both the drawn icons and the pending
 * positions. AnimationDuration returns the wild's own animation length, twice the reel-0 animation
 * length for other icons with an animated form on that reel, and 0 otherwise.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot101.Wilds
{
    internal class Slot101WildActivator : IReelAnimationActivator
    {
        private readonly IconsNode _wildsDescriptionScene;
        private readonly AbstractNode _wildStaticIcon;
        private readonly float _duration;
        private readonly int _wildIconId;
        private List<Vector2D> _winPositions = new List<Vector2D>();

        public ReelEngine Engine { get; set; }

        public Slot101WildActivator(ReelEngine reelEngine, IconsNode wildsDescriptionScene, int wildIconId, int staticIconId = -1)
        {
            _wildsDescriptionScene = wildsDescriptionScene;
            Engine = reelEngine;
            _wildIconId = wildIconId;
            // Measured once, from the animated icon on reel 0.
            _duration = reelEngine.IconModel.Icon(_wildIconId, true, 0).GetAnimation().DurationInMilliseconds;
            // A staticIconId of -1 means the wild's own non-animated icon is used.
            _wildStaticIcon = reelEngine.IconModel.Icon(staticIconId == -1 ? wildIconId : staticIconId, false, 0);
        }

        public void Start(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            if (iconIndex != _wildIconId)
                return;

            foreach (var position in _winPositions)
            {
                _wildsDescriptionScene.DrawableIcons.Add(new IconsInfo
                {
                    Icon = _wildStaticIcon,
                    Position = position
                });
            }
            _winPositions.Clear();

            var stopedEntity = Engine.GetStopedEntity(reelNumber, iconPosition);
            Engine.StartAnimation(stopedEntity);
        }

        public void Stop(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            if (iconIndex != _wildIconId)
                return;

            var stopedEntity = Engine.GetStopedEntity(reelNumber, iconPosition);
            Engine.StopAnimation(stopedEntity);

            _wildsDescriptionScene.DrawableIcons.Clear();
            _winPositions.Clear();
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            if (iconIndex == _wildIconId)
                return _duration;
            if (Engine.IconModel.Icon(iconIndex, true, reelNumber) != null)
                return Engine.IconModel.Icon(iconIndex, true, 0).GetAnimation().DurationInMilliseconds * 2;

            return 0;
        }

        public void Deinitialize()
        { }

        public void SetWildsPositions(List<Vector2D> positions)
        {
            // Keeps the caller's list itself, so the Clear in Start and Stop also empties that
            // list.
            _winPositions = positions;
        }
    }
}
