/*
 * Play result with a result type, an array of long result ids, the win amount and the minigame
 * definition.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotPlayMinigameResponse
    {
        public string mini_game_result_type;
        public long[] result;
        public double win_amount;
        public JackpotMinigame mini_game;
    }
}
