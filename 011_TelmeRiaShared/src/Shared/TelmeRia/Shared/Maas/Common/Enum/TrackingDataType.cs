/*
 * Each member carries an upper snake case string through the Value attribute, while its underlying
 * numbers stay 0 to 2.
 */
using Monosyne.Ext;

namespace TelmeRia.Shared.Maas.Api.Dto
{
    public enum TrackingDataType
    {
        [Value("FAST_SPIN")]
        FastSpin,
        [Value("REQUEST_TIME")]
        RequestTime,
        [Value("PROGRESS_BY_BET")]
        ProgressByBet,
    }
}
