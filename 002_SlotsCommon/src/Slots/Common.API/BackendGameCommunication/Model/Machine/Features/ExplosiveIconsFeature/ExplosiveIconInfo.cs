/*
 * State of one explosive icon's timer: a count and three flags, Old, Exploded and Activated.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features.ExplosiveIconsFeature
{
    [Serializable]
    public class ExplosiveIconInfo
    {
        public bool Old { get; set; }
        public int Count { get; set; }
        public bool Exploded { get; set; }
        public bool Activated { get; set; }
    }
}
