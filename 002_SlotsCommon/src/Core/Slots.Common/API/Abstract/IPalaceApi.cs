/*
 * Declares palace calls: reading the main and rooftop configuration and special item locations,
 * loading room ids for an array of levels, and building rooftop or regular items.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Palace;

namespace Slots.Common.API.Abstract
{
    public interface IPalaceApi
    {
        Task<PalaceConfigurationDTO> GetConfigurationAsync();
        
        Task<PalaceRoomsPaginationDTO> LoadRoomIds(int[] levelsArray);
        
        Task<PalaceSpecialItemsLocationDto> GetSpecialItemsLocationsAsync();
        
        Task<PalaceRooftopConfigurationDTO> GetRooftopConfigurationAsync();
        
        Task<BuildRooftopItemResponse> BuildRooftopItemAsync(int itemId);
        
        Task<BuildItemsResponse> BuildItemsAsync(int[] itemIds);
    }
}
