/*
 * Jackpot minigame request that sends only the inherited user and session IDs.
 */
namespace Slots.Common.API.Model.Jackpot
{
	public class JackpotGetMinigameRequest : AuthenticatedRequestOld
	{
	}
}
