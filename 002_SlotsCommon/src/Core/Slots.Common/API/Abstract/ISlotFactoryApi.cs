using System.Threading.Tasks;
using Slots.Common.API.Model.SlotFactory;

namespace Slots.Common.API.Abstract
{
    public interface ISlotFactoryApi
    {
        /// <summary>
        /// Get users user state
        /// </summary>
        Task<SlotFactoryUserStateDto> GetUserStateAsync();

        /// <summary>
        /// Mark that tutorial is completed
        /// </summary>
        Task<SlotFactoryUserStateDto> PostUserStateAsync();

        /// <summary>
        /// Retrieves the board state
        /// </summary>
        Task<SlotFactoryBoardInfoDto> GetBoardInfoAsync();
        
        /// <summary>
        /// To drop item
        /// </summary>
        Task<SlotFactoryDroppedItemDto> DropItemsAsync();

        /// <summary>
        /// Request to merge both specified items
        /// </summary>
        Task<SlotFactoryMergeItemDto> MergeItemsAsync(int first, int second);
        
        /// <summary>
        /// Submits request for merge all items on the board
        /// </summary>
        Task<SlotFactoryMergeAllDto> MergeAllAsync();
    }
}
