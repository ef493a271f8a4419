/*
 * Declares calls reading skin state and claiming or activating a skin by id, the latter two
 * returning no data.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.SkinSpin;

namespace Slots.Common.API.Abstract
{
    public interface ISkinSpinApi
    {
        Task<SkinSpinDTO> GetStateAsync();
        
        Task ClaimSkinAsync(int skinId);
        
        Task ActivateSkinAsync(int skinId);
    }
}
