/*
 * Inbox bonus naming a crafting package by id, together with a box name.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class CraftingInboxBonusDto: InboxBonusDto
	{
		public int PackageId { get; set; }
		public string BoxName { get; set; }
	}
}
