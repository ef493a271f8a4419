/*
 * Message payload naming the start game mode as a string.
 */
namespace Slots.Common.API.Model.GuardianGame.Messaging
{
    public class GuardianGameAvailableEventModel
    {
        public string StartGameMode { get; set; }
    }
}
