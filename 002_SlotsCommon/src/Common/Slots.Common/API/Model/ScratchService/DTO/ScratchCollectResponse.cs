/*
 * Wraps the status string returned after a scratch card is collected.
 */
namespace Slots.Common.API.Model.ScratchService.DTO
{
    public class ScratchCollectResponse
    {
        public string Status { get; set; }
    }
}
