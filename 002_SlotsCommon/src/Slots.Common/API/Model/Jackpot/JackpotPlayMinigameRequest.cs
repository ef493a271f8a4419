/*
 * Play request carrying only a minigame version string.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotPlayMinigameRequest
    {
        public string version;
    }
}
