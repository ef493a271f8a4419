/*
 * Album user state: the steps still available and the current position.
 */
namespace Slots.Common.API.Model.Album
{
    public class StateResponse
    {
        public int AvailableSteps { get; set; }
        public int CurrentPosition { get; set; }
    }
}
