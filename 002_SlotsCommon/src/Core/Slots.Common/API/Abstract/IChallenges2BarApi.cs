using System.Threading.Tasks;
using Monosyne.Content.API;
using Slots.Common.API.Model.Challenges2;

namespace Slots.Common.API.Abstract
{
    public interface IChallenges2BarApi
    {
        /// <summary>
        /// Post regenerate bar (tramp) state
        /// </summary>
        /// <returns>new tramp state for new selection</returns>
        Task<Challenges2BarDataResponse> PostRegenerateBarAsync();

        Task<Challenges2BarDataResponse> GetChallenges2BarDataState();
    }
}
