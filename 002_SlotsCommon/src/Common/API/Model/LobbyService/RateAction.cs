/*
 * Rate actions RateNow, NextTime and NoRate, tagged with upper snake-case strings; RateNow is 0.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.LobbyService
{
    public enum RateAction
    {
        [Value("RATE_NOW")]
        RateNow,
        [Value("NEXT_TIME")]
        NextTime,
        [Value("NO_RATE")]
        NoRate
    }
}
