/*
 * Status response holding only whether auto-collect is active.
 */
namespace Slots.Common.API.Model.AutoCollect
{
    public class AutoCollectStatusResponse
    {
        public bool Active { get; set; }
    }
}
