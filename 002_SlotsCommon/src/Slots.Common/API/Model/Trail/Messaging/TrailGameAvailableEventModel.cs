/*
 * Carries the game id of a newly available trail game and a flag to open it automatically.
 */
namespace Slots.Common.API.Model.Trail.Messaging
{
    public class TrailGameAvailableEventModel
    {
        public long GameId { get; set; }
        public bool AutoOpen { get; set; }
    }
}
