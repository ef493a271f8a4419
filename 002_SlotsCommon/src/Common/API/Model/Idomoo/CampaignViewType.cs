/*
 * String constants, not an enum; being const, their values are compiled into each caller's code.
 */
namespace Slots.Common.API.Model.Idomoo
{
    public static class CampaignViewType
    {
        public const string ToEnd = "TO_END";
        public const string Partly = "PARTLY";
        public const string AtFirst = "AT_FIRST";
    }
}
