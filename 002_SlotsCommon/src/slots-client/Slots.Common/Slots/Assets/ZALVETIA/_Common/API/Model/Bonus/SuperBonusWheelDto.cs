/*
 * Abstract base for wheel wedges, holding the shared wedge id and wheel type.
 */
namespace Slots.Common.API.Model.Bonus
{
	public abstract class SuperBonusWheelDto
	{
		public int WedgeId { get; set; }
		public SuperBonusWheelType Type { get; set; }
	}
}
