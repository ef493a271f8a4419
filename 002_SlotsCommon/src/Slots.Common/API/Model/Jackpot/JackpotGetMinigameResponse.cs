/*
 * Extends the minigame creation response with an expired flag and a machine id.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotGetMinigameResponse : JackpotCreateMinigameResponse
    {
        public bool expired;
        public int machine_id;
    }
}
