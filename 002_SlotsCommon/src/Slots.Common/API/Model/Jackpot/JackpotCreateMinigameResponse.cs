/*
 * Minigame creation result holding the minigame id, its definition and the total bet.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotCreateMinigameResponse
    {
        public long mini_game_id;
        public JackpotMinigame mini_game;
        public double total_bet;
    }
}
