/*
 * Request body holding an array of ids to page through.
 */
namespace Slots.Common.API.Model.Palace
{
    public class PalacePaginationRequest
    {
        public int[] ids;
    }
}
