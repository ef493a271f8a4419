/*
 * Reward request naming the picked item id and the joker id.
 */
namespace Slots.Common.API.Model.JokerService
{
    public class JokerServiceRewardRequest
    {
        public int pickedItemId;
        public string jokerId;
    }
}
