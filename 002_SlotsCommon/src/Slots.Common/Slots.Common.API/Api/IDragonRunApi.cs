/*
 * Declares asynchronous dragon run calls for the current state, a spin result per board id,
 * milestone data, and the info shown in a left side panel.
 */
using Slots.Common.API.Model.DragonRun.DTO;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IDragonRunApi
    {
        Task<DragonRunCurrentStateResponse> GetCurrentStateAsync();
        Task<DragonRunSpinResponse> GetSpinResultAsync(int boardId);
        Task<DragonRunMilestonesResponse> GetMilestonesData();
        Task<DragonRunLeftSidePanelInfoResponse> GetGameInfoForLeftSidePanelAsync();
    }
}
