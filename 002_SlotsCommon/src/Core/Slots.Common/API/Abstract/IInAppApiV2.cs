/*
 * Declares in-app calls that report a click by CTA, action and in-app ids, and fetch a bonus for
 * an action type and value.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.InApp;
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.API.Abstract
{
    public interface IInAppApiV2
    {
        Task PostClickedAsync(long ctaId, long actionId, long inAppId);
        
        Task<InappBonusResponse> GetBonusAsync(InAppActionType action, int value, long inAppId);
    }
}
