/*
 * Pairs two integer properties, a game id and a game sub-id, with no logic.
 */
namespace Slots.Common.API.Model.Payments
{
    public class GameData 
    {
        public int GameId { get; set; }

        public int GameSubId { get; set; }
    }
}
