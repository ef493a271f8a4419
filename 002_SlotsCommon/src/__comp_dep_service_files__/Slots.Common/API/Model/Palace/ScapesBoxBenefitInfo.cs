/*
 * Box benefit info with the same fields as ScapesBoxBenefitDto, but BoxId in place of Id, plus a
 * page attribute id.
 */
namespace Slots.Common.API.Model.Palace
{
	public class ScapesBoxBenefitInfo
	{
		public int BoxId { get; set; }
		public int Type { get; set; }
		public int MinValue { get; set; }
		public bool Empty { get; set; }
		public int PageAttributeId { get; set; }

		/// <summary>
		/// The only constructor requires all five values, yet every property can still be set
		/// afterwards.
		/// </summary>
		public ScapesBoxBenefitInfo(int boxId, int type, int minValue, bool empty, int pageAttributeId)
		{
			BoxId = boxId;
			Type = type;
			MinValue = minValue;
			Empty = empty;
			PageAttributeId = pageAttributeId;
		}
	}
}
