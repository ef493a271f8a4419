/*
 * Minigame creation request carrying only an evidence token string.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotCreateMinigameRequest
    {
        public string evidence_token;
    }
}
