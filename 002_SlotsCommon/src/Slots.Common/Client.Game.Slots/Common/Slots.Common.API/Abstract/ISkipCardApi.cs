/*
 * Declares one asynchronous call returning the skip card count for a game.
 */
using Slots.Common.API.Model.SkipCard;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface ISkipCardApi
    {
        Task<SkipCardsCountResponse> GetSkipCardsCountAsync(string game);
    }
}
