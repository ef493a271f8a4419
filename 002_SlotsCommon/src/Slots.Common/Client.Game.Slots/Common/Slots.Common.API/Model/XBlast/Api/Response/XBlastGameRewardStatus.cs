/*
 * Game reward statuses, each mapped through its Value attribute to an uppercase string; Failed is
 * 0 and therefore the default.
 */
using Monosyne.Ext;
namespace Slots.Common.API.Model.XBlast.Api.Response
{
    public enum XBlastGameRewardStatus
    {
        [Value( "FAILED" )]
        Failed = 0,
        [Value( "RECOVERED" )]
        Recovered = 1,
        [Value( "REWARDED" )]
        Rewarded = 2,
    }
}
