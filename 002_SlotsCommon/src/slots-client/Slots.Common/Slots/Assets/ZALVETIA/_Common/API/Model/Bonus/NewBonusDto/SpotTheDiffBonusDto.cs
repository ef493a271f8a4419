/*
 * Inbox bonus adding no fields; its type alone distinguishes it.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class SpotTheDiffBonusDto: InboxBonusDto
	{
	}
}
