/*
 * Message data holding the current extra pick amount and the game type as a string.
 */
namespace Slots.Common.API.Model.BoardGame
{
    public class BoardGameExtraPicksAddedModel
    {
        public int CurrentAmount { get; set; }
        public string GameType { get; set; }        
    }
}
