using System.Threading.Tasks;
using Slots.Common.API.Model.ExternalBonusGame;

namespace Slots.Common.API.Abstract
{
    public interface IExternalBonusGameRecoveryApi
    {
        /// <summary>
        /// Asks lobby to return ids of bonus game types that has incompleted games
        /// </summary>
        Task<BonusGameRecoveryResponse> GetRecoverableTypesAsync();
    }
}
