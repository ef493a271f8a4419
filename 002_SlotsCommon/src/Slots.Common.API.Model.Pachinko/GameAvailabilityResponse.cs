/*
 * Raw availability reply with the play type as a string, and a read-only form built from it. The
 * read-only form turns that string into the PlayType enum through ParseValuedEnum, with
 * PlayType.ForTickets as the second argument.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pachinko
{
    public class GameAvailabilityResponse
    {
        public bool GameAvailable { get; set; }
        public string PlayType { get; set; }
    }
    
    public class GameAvailabilityDto
    {
        public bool GameAvailable { get; }
        public PlayType PlayType { get; }
        
        /// <summary>
        /// A null response throws NullReferenceException on the first read.
        /// </summary>
        public GameAvailabilityDto(GameAvailabilityResponse response)
        {
            GameAvailable = response.GameAvailable;
            PlayType = response.PlayType.ParseValuedEnum(PlayType.ForTickets);
        }
    }
}
