/*
 * Declares asynchronous calls for bomb strike: reading inventory and game progress, requesting
 * regular or mega shot results for a target id, activating a freeze booster, and setting a bomb
 * multiplier from an amount.
 */
using Slots.Common.API.Model.BombStrike;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IBombStrikeApi
    {
        Task<BombStrikeInventoryResponse> GetInventoryAsync();
        Task<BombStrikeProgressResponse> GetBombStrikeGameProgressAsync();
        Task<BombStrikeShotResponse> GetBombStrikeShotInfoAsync(int targetId);
        Task<BombStrikeShotResponse> GetBombStrikeMegaShotInfoAsync(int targetId);
        Task<BombStrikeFreezeActivatedResponse> ActivateFreezeBoosterAsync();
        /// <summary>
        /// The result is typed as object, so callers receive no typed response data from this call.
        /// </summary>
        Task<object> SetBombMultiplierAsync(int bombAmount);
    }
}
