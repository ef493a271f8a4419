/*
 * Box benefit data: id, type, minimum value and an empty flag.
 */
namespace Slots.Common.API.Model.Palace
{
	public class ScapesBoxBenefitDto
	{
		public int Id { get; set; }
		public int Type { get; set; }
		public int MinValue { get; set; }
		public bool Empty { get; set; }
	}
}
