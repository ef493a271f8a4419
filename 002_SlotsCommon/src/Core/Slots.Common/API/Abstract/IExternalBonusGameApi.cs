using System.Threading.Tasks;
using Slots.Common.API.Model.ExternalBonusGame;

namespace Slots.Common.API.Abstract
{
    public interface IExternalBonusGameApi
    {
        /// <summary>
        /// Gets bonus game information for provided game type id and current user target
        /// </summary>
        Task<BonusGameDescriptionResponse> GetBonusGameInfoAsync(string gameType);

        /// <summary>
        /// First api call that should be called upon entering external bonus game
        /// Brings available items/locations for current user to pick from etc
        /// </summary>
        Task<BonusGamePreviewResponse> GetGamePreviewAsync(string gameUid);

        /// <summary>
        /// Sends picked item id and returns user their selection results
        /// </summary>        
        Task<BonusGamePlayResponse> PlayBonusGameAsync(string gameUid, int pickedItemId);
    }
}
