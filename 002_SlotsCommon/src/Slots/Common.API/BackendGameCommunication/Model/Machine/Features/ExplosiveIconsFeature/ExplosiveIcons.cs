/*
 * For one bet id, lists ExplosiveTimersByPositions entries, each holding one position's timer.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features.ExplosiveIconsFeature
{
    [Serializable]
    public class ExplosiveIcons
    {
        public int BetId { get; set; }
        public IList<ExplosiveTimersByPositions> ExplosionTimersByPositions { get; set; }
    }
}
