/*
 * Pick counts held as two ints, FreePicksAmount and TotalAmount.
 */
namespace Slots.Common.API.Model.NewExtraPicks
{
	public class NewExtraPicksResponse
	{
		public int FreePicksAmount {
			get;
			set;
		}

		public int TotalAmount {
			get;
			set;
		}
	}
}
