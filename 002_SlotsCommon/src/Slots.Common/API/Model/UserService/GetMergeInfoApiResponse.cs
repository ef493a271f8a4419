/*
 * Holds a count of available merges and a flag to display it.
 */
namespace Slots.Common.API.Model.UserService
{
    public class GetMergeInfoApiResponse
    {
        public int AvailableMerges { get; set; }

        public bool DisplayAvailableMerges { get; set; }
    }
}
