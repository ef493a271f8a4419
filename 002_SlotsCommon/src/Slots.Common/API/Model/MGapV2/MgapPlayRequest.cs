/*
 * Play request holding the mini-game id, which is typed as a double.
 */
namespace Slots.Common.API.Model.MgapV2
{
	public class MgapPlayRequest
	{
		public double miniGameId;
	}
}
