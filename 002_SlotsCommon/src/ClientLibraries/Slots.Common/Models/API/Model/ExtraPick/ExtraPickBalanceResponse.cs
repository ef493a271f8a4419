/*
 * The request names a game; the response returns free, paid and total pick counts as longs.
 */
namespace Slots.Common.API.Model.ExtraPick
{
	public class ExtraPickBalanceRequest
	{
		public string game;
	}

	public class ExtraPickBalanceResponse
    {
        public long FreePicks { get; set; }
        public long PaidPicks { get; set; }
        public long TotalAmount { get; set; }
    }
}
