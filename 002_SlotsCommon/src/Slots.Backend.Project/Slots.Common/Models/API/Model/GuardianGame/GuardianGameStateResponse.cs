/*
 * Game state: the current spin number and whether the game was created and finished.
 */
namespace Slots.Common.API.Model.GuardianGame
{
    public class GuardianGameStateResponse
    {
        public int SpinNumber { get; set; }
        public bool GameCreated { get; set; }
        public bool GameFinished { get; set; }
    }
}
