/*
 * Plain data holder pairing a reel engine index and holder position with a list of icons.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot119
{
    class IconAnimationInfo
    {
        public int ReelEngineIndex;
        public Vector2D HolderPosition;
        public List<IconIndex> Icons;
    }
}
