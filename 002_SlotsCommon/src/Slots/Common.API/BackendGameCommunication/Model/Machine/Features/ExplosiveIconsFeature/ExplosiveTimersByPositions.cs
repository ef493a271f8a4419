/*
 * Ties one integer position to its ExplosiveIconInfo timer.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features.ExplosiveIconsFeature
{
    [Serializable]
    public class ExplosiveTimersByPositions
    {
        public int Position { get; set; }
        public ExplosiveIconInfo ExplosionTimer { get; set; }
    }
}
