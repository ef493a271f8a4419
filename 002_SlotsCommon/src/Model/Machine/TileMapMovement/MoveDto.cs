/*
 * Holds one move direction as a free-form string.
 */
namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class MoveDto
    {
        public string Direction { get; set; }
    }
}
