/*
 * Request body holding an array of item ids.
 */
namespace Slots.Common.API.Model.Palace
{
    public class BuildItemsRequest
    { 
        public int[] itemId;
    }
}
