/*
 * Subject and text passed to a share communicator's ShareAsync call.
 */
namespace Slots.Common.Share
{
    public class ShareTextRequest
    {
        public string Subject { get; set; }
        public string Text { get; set; }
    }
}
