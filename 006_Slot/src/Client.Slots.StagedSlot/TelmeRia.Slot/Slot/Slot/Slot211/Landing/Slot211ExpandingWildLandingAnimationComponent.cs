using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon.Slot211;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot211
{
    /// <summary>
    /// Slot 211's landing of the expanding wilds: on the given engine the expanding icons (the config's
    /// ExpandingWild.ExpandingIconsIds) play their landing animation when their reel stops.
    /// </summary>
    internal class Slot211ExpandingWildLandingAnimationComponent : BaseLandingAnimationComponent<BaseLandingAnimator>
    {
        public Slot211ExpandingWildLandingAnimationComponent(int engineIndex, bool playLandingAfterStopPressed,
            IList<int> expandingIconsIds, Slot211Config config)
            : base(engineIndex.GetArray(), playLandingAfterStopPressed, (expandingIconsIds ?? config.ExpandingWild.ExpandingIconsIds).ToArray())
        {
        }
    }
}
