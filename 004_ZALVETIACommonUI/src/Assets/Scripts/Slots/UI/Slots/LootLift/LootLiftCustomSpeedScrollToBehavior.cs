using System;
using Monosyne;
using Monosyne.Scene;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    public class LootLiftCustomSpeedScrollToBehavior : InterpolateScrollToBehavior
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LootLiftCustomSpeedScrollToBehavior"/> class.
        /// </summary>
        /// <param name="framePulse">The frame pulse.</param>
        /// <param name="scrollDuration">Optional scroll duration. If provided then the scroll action
        /// duration is changed to that time.</param>
        public LootLiftCustomSpeedScrollToBehavior(IFramePulse framePulse, int? scrollDuration = null)
            : base(framePulse)
        {
            if (scrollDuration != null)
            {
                Action.DurationInMilliseconds = scrollDuration.Value;
            }
        }
    }
}
