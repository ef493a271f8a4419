/*
 * Response reporting a single integer level.
 */
namespace Slots.Common.API.Model.LobbyService
{
    public class UpdateLevelResponse
    {
        public int Level { get; set; }
    }
}
