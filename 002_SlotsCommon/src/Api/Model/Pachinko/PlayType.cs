/*
 * Numbers Pachinko play types, each paired with a Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pachinko
{

	public enum PlayType
	{
		[Value("FREE")] Free = 0,

		[Value("RE_DROP")] RE_DROP = 1,

		[Value("FOR_TICKETS")] ForTickets = 2
	}
}
