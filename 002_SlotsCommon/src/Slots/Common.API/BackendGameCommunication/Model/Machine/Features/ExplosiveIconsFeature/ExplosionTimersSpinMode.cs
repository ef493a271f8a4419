/*
 * For one game mode string, lists explosive icon timers grouped by bet.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features.ExplosiveIconsFeature
{
    [Serializable]
    public class ExplosionTimersSpinMode
    {
        public string GameMode { get; set; }
        public IList<ExplosiveIcons> ExplosionTimersByBets { get; set; }
    }
}
